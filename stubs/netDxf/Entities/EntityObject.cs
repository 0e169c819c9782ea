// Stand-in for netDxf (2.1 API): EntityObject, the base of every drawn entity.
using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>
    /// An entity on a layer, drawn with the layer's colour and line type; without a layer it goes
    /// on layer "0".
    /// </summary>
    public abstract class EntityObject
    {
        public Layer Layer { get; set; }

        // Set only inside the blocks that draw dimensions, where colours come from the style.
        internal AciColor Color { get; set; }

        internal abstract void Write(DxfWriter w);
    }
}

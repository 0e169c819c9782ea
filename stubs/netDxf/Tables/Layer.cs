// Stand-in for netDxf (2.1 API): Layer, a named layer with its colour and line type.
namespace netDxf.Tables
{
    /// <summary>
    /// Layers are told apart by name: the file holds one layer of each name, the first one met.
    /// </summary>
    public class Layer
    {
        public Layer(string name)
        {
            this.Name = name;
        }

        internal string Name { get; }
        public AciColor Color { get; set; } = AciColor.FromCadIndex(7);
        public Linetype Linetype { get; set; } = Linetype.Continuous;

        internal void Write(DxfWriter w, string table)
        {
            w.Record("LAYER", table, "AcDbLayerTableRecord", this.Name);
            w.Add(62, this.Color.Index);
            w.Add(6, w.Register(this.Linetype));
        }
    }
}

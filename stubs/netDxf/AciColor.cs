// Stand-in for netDxf (2.1 API): AciColor, a colour by its AutoCAD colour index.
namespace netDxf
{
    /// <summary>
    /// A colour of the AutoCAD colour index: 1 to 255, 256 for ByLayer.
    /// </summary>
    public class AciColor
    {
        private AciColor(short index)
        {
            this.Index = index;
        }

        internal short Index { get; }

        public static AciColor ByLayer => new AciColor(256);
        public static AciColor Red => new AciColor(1);
        public static AciColor Yellow => new AciColor(2);
        public static AciColor Green => new AciColor(3);
        public static AciColor Cyan => new AciColor(4);
        public static AciColor Magenta => new AciColor(6);
        public static AciColor DarkGray => new AciColor(8);
        public static AciColor LightGray => new AciColor(9);

        public static AciColor FromCadIndex(short index)
        {
            return new AciColor(index);
        }
    }
}

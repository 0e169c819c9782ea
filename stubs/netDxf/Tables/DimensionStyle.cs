// Stand-in for netDxf (2.1 API): DimensionStyle, the sizes, colours and text of dimensions and leaders.
namespace netDxf.Tables
{
    /// <summary>
    /// Sizes are in drawing units before DimScaleOverall multiplies them; a measured length is
    /// multiplied by DimScaleLinear and shown with LengthPrecision decimals.
    /// </summary>
    public class DimensionStyle
    {
        public DimensionStyle(string name)
        {
            this.Name = name;
        }

        internal string Name { get; }
        public double ArrowSize { get; set; } = 2.5;
        public double ExtLineExtend { get; set; } = 1.25;
        public double ExtLineOffset { get; set; } = 0.625;
        public double TextHeight { get; set; } = 2.5;
        public double TextOffset { get; set; } = 0.625;
        public double DimScaleLinear { get; set; } = 1;
        public double DimScaleOverall { get; set; } = 1;
        public AciColor DimLineColor { get; set; } = AciColor.ByLayer;
        public AciColor ExtLineColor { get; set; } = AciColor.ByLayer;
        public AciColor TextColor { get; set; } = AciColor.ByLayer;
        public TextStyle TextStyle { get; set; }
        public short LengthPrecision { get; set; } = 2;

        internal void Write(DxfWriter w, string table)
        {
            w.Record("DIMSTYLE", table, "AcDbDimStyleTableRecord", this.Name);
            w.Add(40, this.DimScaleOverall);
            w.Add(41, this.ArrowSize);
            w.Add(42, this.ExtLineOffset);
            w.Add(44, this.ExtLineExtend);
            // Text above the dimension line and aligned with it, as Save draws it.
            w.Add(73, 0);
            w.Add(74, 0);
            w.Add(77, 1);
            w.Add(140, this.TextHeight);
            w.Add(144, this.DimScaleLinear);
            w.Add(147, this.TextOffset);
            w.Add(176, this.DimLineColor.Index);
            w.Add(177, this.ExtLineColor.Index);
            w.Add(178, this.TextColor.Index);
            w.Add(271, this.LengthPrecision);
            w.Add(340, w.StyleHandle(this.TextStyle));
        }
    }
}

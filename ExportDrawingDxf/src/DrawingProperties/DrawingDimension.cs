/*
 * Builds two dimension styles that differ only in DimScaleLinear, 1000 versus 500. Everything
 * else, including the shared text style and the ByLayer colours, is identical.
 */
using netDxf.Tables;
using netDxf;

namespace ExportDrawingDxf.DrawingProperties
{
    public class DrawingDimension
    {
        private DimensionStyle _Dim100 = new DimensionStyle("Scale 1-100");
        private DimensionStyle _Dim50 = new DimensionStyle("Scale 1-50");

        public DrawingDimension(TextStyle TextStyle)
        {
            Dim100.ArrowSize = 0.2;
            Dim100.DimLineColor = AciColor.ByLayer;
            Dim100.ExtLineColor = AciColor.ByLayer;
            Dim100.ExtLineExtend = 0.05;
            Dim100.ExtLineOffset = 0.1;
            Dim100.TextColor = AciColor.ByLayer;
            Dim100.TextHeight = 0.25;
            Dim100.TextOffset = 0.1;
            Dim100.TextStyle = TextStyle;
            // DimScaleLinear multiplies the measured length: a 1.2-unit distance reads 1200 here
            // and 600 under Dim50, and LengthPrecision 0 drops the decimals.
            Dim100.DimScaleLinear = 1000;
            Dim100.LengthPrecision = 0;
            // DimScaleOverall scales the size settings, so arrows become 0.2 × 0.1 = 0.02 units
            // and text 0.25 × 0.1 = 0.025 units.
            Dim100.DimScaleOverall = 0.1;
            Dim50.ArrowSize = 0.2;
            Dim50.DimLineColor = AciColor.ByLayer;
            Dim50.ExtLineColor = AciColor.ByLayer;
            Dim50.ExtLineExtend = 0.05;
            Dim50.ExtLineOffset = 0.1;
            Dim50.TextColor = AciColor.ByLayer;
            Dim50.TextHeight = 0.25;
            Dim50.TextOffset = 0.1;
            Dim50.TextStyle = TextStyle;
            Dim50.DimScaleLinear = 500;
            Dim50.LengthPrecision = 0;
            Dim50.DimScaleOverall = 0.1;
        }
        public DimensionStyle Dim100
        {
            get { return _Dim100; }
            private set { _Dim100 = value; }
        }
        public DimensionStyle Dim50
        {
            get { return _Dim50; }
            private set { _Dim50 = value; }
        }
    }
}

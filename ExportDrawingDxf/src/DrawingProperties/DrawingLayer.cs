/*
 * Creates a fresh set of eleven named layers, each with a fixed colour and linetype, and exposes
 * them as read-only properties for the drawing classes to place entities on. Every DrawingBase and
 * DrawingBaseMember builds its own DrawingLayer, so two instances hold separate Layer objects that
 * carry the same names. Only the axis line layer uses a dashed linetype; all the others are
 * continuous.
 */
using netDxf;
using netDxf.Tables;

namespace ExportDrawingDxf.DrawingProperties
{
    public class DrawingLayer
    {
        private Layer _AxisLine;
        private Layer _AxisNote;
        private Layer _BreakLine;
        private Layer _Boundary;
        private Layer _Steel;
        private Layer _FRPLaminate;
        private Layer _Hatch;
        private Layer _Text;
        private Layer _Legend;
        private Layer _Note;
        private Layer _Dimension;
        /// <summary>
        /// The names given here become the layer names in the exported DXF, so renaming one changes
        /// what appears in the CAD layer list.
        /// </summary>
        public DrawingLayer()
        {
            // Axis Line
            AxisLine = new Layer("Axis Line");
            AxisLine.Color = AciColor.DarkGray;
            AxisLine.Linetype = Linetype.DashDot;
            // Axis Name
            AxisNote = new Layer("Axis Note");
            AxisNote.Color = AciColor.Yellow;
            AxisNote.Linetype = Linetype.Continuous;
            // Break Line
            BreakLine = new Layer("Break Line");
            BreakLine.Color = AciColor.DarkGray;
            BreakLine.Linetype = Linetype.Continuous;
            // Boundary
            Boundary = new Layer("Boundary");
            Boundary.Color = AciColor.Yellow;
            Boundary.Linetype = Linetype.Continuous;
            // Steel
            Steel = new Layer("Steel");
            Steel.Color = AciColor.Red;
            Steel.Linetype = Linetype.Continuous;
            // FRP Laminate
            FRPLaminate = new Layer("FRP Laminate");
            FRPLaminate.Color = AciColor.Cyan;
            FRPLaminate.Linetype = Linetype.Continuous;
            // Hatch
            Hatch = new Layer("Hatch");
            Hatch.Color = AciColor.LightGray;
            Hatch.Linetype = Linetype.Continuous;
            // Text
            Text = new Layer("Text");
            Text.Color = AciColor.Magenta;
            Text.Linetype = Linetype.Continuous;
            // Legend
            Legend = new Layer("Legend");
            // Legend and Note take raw ACI indexes instead of named colours, so changing them
            // means choosing another index from the ACI table.
            Legend.Color = AciColor.FromCadIndex(41);
            Legend.Linetype = Linetype.Continuous;
            // Note
            Note = new Layer("Note");
            Note.Color = AciColor.FromCadIndex(81);
            Note.Linetype = Linetype.Continuous;
            // Dimension
            Dimension = new Layer("Dimension");
            // The dimension styles use ByLayer for their lines, extension lines and text, so
            // dimensions placed on this layer inherit this green.
            Dimension.Color = AciColor.Green;
            Dimension.Linetype = Linetype.Continuous;
        }
        public Layer AxisLine
        {
            get => _AxisLine;
            private set => _AxisLine = value;
        }
        public Layer AxisNote
        {
            get => _AxisNote;
            private set => _AxisNote = value;
        }
        public Layer BreakLine
        {
            get => _BreakLine;
            private set => _BreakLine = value;
        }
        public Layer Boundary
        {
            get => _Boundary;
            private set => _Boundary = value;
        }
        public Layer Steel
        {
            get => _Steel;
            private set => _Steel = value;
        }
        public Layer FRPLaminate
        {
            get => _FRPLaminate;
            private set => _FRPLaminate = value;
        }
        public Layer Hatch
        {
            get => _Hatch;
            private set => _Hatch = value;
        }
        public Layer Text
        {
            get => _Text;
            private set => _Text = value;
        }
        public Layer Legend
        {
            get => _Legend;
            private set => _Legend = value;
        }
        public Layer Note
        {
            get => _Note;
            private set => _Note = value;
        }
        public Layer Dimension
        {
            get => _Dimension;
            private set => _Dimension = value;
        }
    }
}

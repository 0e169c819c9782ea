/*
 * Defines the shared drawing setup used by the drawing classes: two dimension styles, the named
 * layers with colours and linetypes, the FRP laminate hatch pattern and one static text style.
 * Each class builds its objects in its constructor, so every new instance creates new style, layer
 * and pattern objects. Only the text style is a single static instance shared by all.
 */
using System;
using System.IO;
using System.Reflection;

using netDxf;
using netDxf.Entities;
using netDxf.Tables;

namespace FRB_BeamBending.ExportDrawing
{
    // Dimension style
    public class DrawingDimension
    {
        // Create dimension style 1:100
        private DimensionStyle _Dim100 = new DimensionStyle("Scale 1-100");
        public DimensionStyle Dim100
        {
            get { return _Dim100; }
            private set { _Dim100 = value; }
        }

        // Create dimension style 1:50
        private DimensionStyle _Dim50 = new DimensionStyle("Scale 1-50");
        public DimensionStyle Dim50
        {
            get { return _Dim50; }
            private set { _Dim50 = value; }
        }

        /// <summary>
        /// The two styles differ only in DimScaleLinear. Measured lengths are multiplied by 1000 or
        /// 500 and shown with no decimals, so a length of 0.3 reads 300 in Dim100 and 150 in Dim50.
        /// </summary>
        public DrawingDimension(TextStyle TextStyle)
        {
            // 1:100
            Dim100.ArrowSize = 0.2;
            // ByLayer colours make the dimension lines, extension lines and text take the colour
            // of the layer the dimension is placed on.
            Dim100.DimLineColor = AciColor.ByLayer;
            Dim100.ExtLineColor = AciColor.ByLayer;
            Dim100.ExtLineExtend = 0.05;
            Dim100.ExtLineOffset = 0.1;
            Dim100.TextColor = netDxf.AciColor.ByLayer;
            Dim100.TextHeight = 0.25;
            Dim100.TextOffset = 0.1;
            Dim100.TextStyle = TextStyle;
            Dim100.DimScaleLinear = 1000.0;
            Dim100.LengthPrecision = 0;
            // DimScaleOverall multiplies the size settings, so the 0.25 text height and 0.2 arrow
            // size become 0.025 and 0.02 in the drawing.
            Dim100.DimScaleOverall = 0.1;

            // 1:50
            Dim50.ArrowSize = 0.2;
            Dim50.DimLineColor = AciColor.ByLayer;
            Dim50.ExtLineColor = AciColor.ByLayer;
            Dim50.ExtLineExtend = 0.05;
            Dim50.ExtLineOffset = 0.1;
            Dim50.TextColor = netDxf.AciColor.ByLayer;
            Dim50.TextHeight = 0.25;
            Dim50.TextOffset = 0.1;
            Dim50.TextStyle = TextStyle;
            Dim50.DimScaleLinear = 500.0;
            Dim50.LengthPrecision = 0;
            Dim50.DimScaleOverall = 0.1;
        }
    }

    // Layer
    public class DrawingLayer
    {
        // Properties
        private Layer _AxisLine;
        public Layer AxisLine
        {
            get { return _AxisLine; }
            private set { _AxisLine = value; }
        }
        private Layer _AxisNote;
        public Layer AxisNote
        {
            get { return _AxisNote; }
            private set { _AxisNote = value; }
        }
        private Layer _BreakLine;
        public Layer BreakLine
        {
            get { return _BreakLine; }
            private set { _BreakLine = value; }
        }
        private Layer _Boundary;
        public Layer Boundary
        {
            get { return _Boundary; }
            private set { _Boundary = value; }
        }
        private Layer _Steel;
        public Layer Steel
        {
            get { return _Steel; }
            private set { _Steel = value; }
        }
        private Layer _FRPLaminate;
        public Layer FRPLaminate
        {
            get { return _FRPLaminate; }
            private set { _FRPLaminate = value; }
        }
        private Layer _Hatch;
        public Layer Hatch
        {
            get { return _Hatch; }
            private set { _Hatch = value; }
        }
        private Layer _Text;
        public Layer Text
        {
            get { return _Text; }
            private set { _Text = value; }
        }
        private Layer _Legend;
        public Layer Legend
        {
            get { return _Legend; }
            private set { _Legend = value; }
        }
        private Layer _Note;
        public Layer Note
        {
            get { return _Note; }
            private set { _Note = value; }
        }
        private Layer _Dimension;
        public Layer Dimension
        {
            get { return _Dimension; }
            private set { _Dimension = value; }
        }

        /// <summary>
        /// Entities are assigned to these Layer objects by the drawing classes, so a name, colour
        /// or linetype changed here changes it in every export.
        /// </summary>
        public DrawingLayer()
        {
            // Axis line
            AxisLine = new Layer("Axis Line");
            AxisLine.Color = AciColor.DarkGray;
            AxisLine.Linetype = Linetype.DashDot;

            // Axis note
            AxisNote = new Layer("Axis Note");
            AxisNote.Color = AciColor.Yellow;
            AxisNote.Linetype = Linetype.Continuous;

            // Break line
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

            // FRP laminate
            FRPLaminate = new Layer("FRP Laminate");
            FRPLaminate.Color = AciColor.Cyan;
            FRPLaminate.Linetype = Linetype.Continuous;

            // Hatch pattern
            Hatch = new Layer("Hatch");
            Hatch.Color = AciColor.LightGray;
            Hatch.Linetype = Linetype.Continuous;

            // Text
            Text = new Layer("Text");
            Text.Color = AciColor.Magenta;
            Text.Linetype = Linetype.Continuous;

            // Legend
            Legend = new Layer("Legend");
            // Legend and Note take their colours from ACI index numbers rather than named colours.
            Legend.Color = AciColor.FromCadIndex((short)41);
            Legend.Linetype = Linetype.Continuous;

            // Note
            Note = new Layer("Note");
            Note.Color = AciColor.FromCadIndex((short)81);
            Note.Linetype = Linetype.Continuous;

            // Dimension
            Dimension = new Layer("Dimension");
            Dimension.Color = AciColor.Green;
            Dimension.Linetype = Linetype.Continuous;
        }
    }

    // Hatch pattern
    public class DrawingHatch
    {
        // Properties
        private HatchPattern _FRPLaminate;
        public HatchPattern FRPLaminate
        {
            get { return _FRPLaminate; }
            private set { _FRPLaminate = value; }
        }

        // Constructor method
        public DrawingHatch()
        {
            // The pattern file is looked for in a Supports folder next to the running assembly,
            // not in the working directory, and it is read again each time a DrawingHatch is
            // created.
            string supportsDirectory = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Supports");

            // Loads the pattern named ANSI37 from default.pat, marks it predefined and scales its
            // spacing down by a factor of 0.1.
            FRPLaminate = HatchPattern.FromFile(Path.Combine(supportsDirectory, "default" + ".pat"), "ANSI37");
            FRPLaminate.Type = HatchType.Predefined;
            FRPLaminate.Scale = 0.1;
        }
    }

    // Text style
    public class DrawingText
    {
        // Constructor method
        public DrawingText()
        { }

        /// <summary>
        /// This is static and created once, so every drawing and member that reads it gets the same
        /// TextStyle object; the DrawingText constructor does nothing.
        /// </summary>
        public static TextStyle textStyle = new TextStyle("Segoe UI");
    }
}

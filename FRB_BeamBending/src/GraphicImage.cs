/*
 * Builds a WPF DrawingImage of a rectangular beam cross-section with its dimension lines, value
 * labels and reinforcement bars, sized from the shared beam parameters. Drawing first computes
 * every corner, dimension and label position as raw coordinate arrays in drawing units. It copies
 * them into the Point fields, then calls SetUpSteelBar once for the bottom steel group and once
 * for the top group; that method reads the stored section corners to place each bar layer.
 * Everything is then emitted into one DrawingGroup, and the steel parts of each group are skipped
 * when its area As is not positive. Two further methods build small standalone sample drawings.
 */
namespace FRB_BeamBending
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    using Uitilities;
    using DataReinforcedConcrete;

    using FRB_BeamBending.Variables;

    using ParameterBeam = FRB_BeamBending.Variables.ParameterBeam;

    /// <summary>
    /// Holds the computed drawing coordinates between Drawing and SetUpSteelBar, so each Drawing
    /// call rewrites every Point field before the bars are placed.
    /// </summary>
    public class GraphicImage
    {
        /// <summary>
        /// One reinforcement bar in drawing units; BasePoint is the circle centre and Dia the drawn
        /// diameter. Both setters raise a property-change notification through VariableBase.
        /// </summary>
        private class SteelBar : VariableBase 
        {
            private Point _BasePoint ;
            public Point BasePoint
            {
                get { return _BasePoint; }
                set { _BasePoint=value; OnPropertyChanged("BasePoint"); }
            }
            private double _Dia ;
            public double Dia
            {
                get { return _Dia; }
                set { _Dia = value; OnPropertyChanged("Dia"); }
            }
            public SteelBar() : base () { }
        }

        /// <summary>
        /// Beam data is read from the shared general data when the field is initialised; b and h
        /// are in metres, while the steel values are in millimetres and are divided by 1000.
        /// </summary>
        private ParameterBeam BeamData = VariableGeneral.GeneralData.BeamParameter;
        /// <summary>
        /// One array per bar layer, indexed from the outer face inward; the list is null when the
        /// group's As is not positive.
        /// </summary>
        private List<SteelBar[]> SteelBarBottom;
        private List<SteelBar[]> SteelBarTop;

        /// <summary>
        /// Corner order for the four-point arrays follows WPF screen coordinates, where y grows
        /// downward, so a larger Y is lower on screen.
        /// </summary>
        Point[] poFrameDrawing = new Point[4];
        Point[] poBeamSection = new Point[4];

        Point[] poDimWidthLine = new Point[4];
        Point poDimWidthText = new Point();
        Point[] poDimHeightLine = new Point[4];
        Point poDimHeightText = new Point();

        Point[] poDimdstLine = new Point[4];
        Point poDimdstText = new Point();
        Point[] poDimd1Line = new Point[4];
        Point poDimd1Text = new Point();

        Point[] poDimdscLine = new Point[4];
        Point poDimdscText = new Point();
        Point[] poDimd2Line = new Point[4];
        Point poDimd2Text = new Point();

        Point poNoteAst = new Point();
        Point poNoteAsc = new Point();


        public GraphicImage() { }

		/// <summary>
		/// Returns a new DrawingImage on each call. All geometry is in metres of drawing space, and
		/// steel and dimension labels show the unscaled input values.
		/// </summary>
		public DrawingImage Drawing() 
		{
            // Used as the vertical extent of the frame, so the section centre sits at y =
            // FrameWidth / 2.
            double FrameWidth = 2.0; // [m] width of 2D frame drawing

            // Horizontal extent of the frame; about 1.403 when FrameWidth is 2.
            double WidthRatio = 0.7015250544662309 * FrameWidth; // ratio to scale beam section to FrameWidth
                        
            double Scale = 1; // scale to fit frame drawing
            // Slender sections are fitted to a drawn height of 1.0 and wide ones to a drawn width
            // of 0.65. Example: b = 0.3, h = 0.6 gives 0.5 < 0.667, so Scale = 1/0.6 ≈ 1.667,
            // giving a drawn h of 1.0 and a drawn b of 0.5.
            if (BeamData.b / BeamData.h < 2.0 / 3.0) // normal beam
            {
                Scale = 1.0 / BeamData.h; // scale to height
            }
            else // t-beam
            {
                Scale = 0.65 / BeamData.b; // scale to width
            }

            
            double h = BeamData.h * Scale; // [m] height of beam section in drawing
            double b = BeamData.b * Scale; // [m] width of beam section in drawing

            // Steel distances arrive in millimetres, hence the extra division by 1000 that b and h
            // do not need.
            double ds = BeamData.Steel.ParameterAs1.ds * Scale / 1000.0; // [m] concrete cover of bottom steel bar in drawing
            double d  = BeamData.Steel.ParameterAs1.d  * Scale / 1000.0; // [m] distance from outmost compression fiber to bottom steel in drawing
                        
            double d2 = BeamData.Steel.ParameterAs2.d  * Scale / 1000.0; // [m] distance from outmost compresion fiber to top steel in drawing
            double ds2= BeamData.Steel.ParameterAs2.ds * Scale / 1000.0; // [m] concrete cover of top steel bar in drawing

            double dia1 = BeamData.Steel.ParameterAs1.Dia1 * Scale / 1000.0; // [m] diameter of bottom steel bar in drawing

            double[,] pFrameDrawing = new double[4, 2]; // frame drawing points
            {
                pFrameDrawing[0, 0] = 0; 
                pFrameDrawing[0, 1] = 0;
                pFrameDrawing[1, 0] = WidthRatio;
                pFrameDrawing[1, 1] = 0;
                pFrameDrawing[2, 0] = WidthRatio;
                pFrameDrawing[2, 1] = FrameWidth;
                pFrameDrawing[3, 0] = 0;
                pFrameDrawing[3, 1] = FrameWidth;
            }

            // Centre of the frame; the section rectangle is placed symmetrically around it.
            double[,] pBeamSectionGrid = new double[1, 2]; // beam section drawing grid points
            {
                pBeamSectionGrid[0, 0] = WidthRatio * 0.5;
                pBeamSectionGrid[0, 1] = FrameWidth * 0.5;
            }

            // Point 0 is bottom-left, 1 top-left, 2 top-right and 3 bottom-right on screen,
            // because +h/2 moves downward.
            double[,] pBeamSection = new double[4, 2]; // beam section drawing points 
            {
                pBeamSection[0, 0] = -b/2.0 + pBeamSectionGrid[0, 0]; 
                pBeamSection[0, 1] =  h/2.0 + pBeamSectionGrid[0, 1];
                pBeamSection[1, 0] = -b/2.0 + pBeamSectionGrid[0, 0]; 
                pBeamSection[1, 1] = -h/2.0 + pBeamSectionGrid[0, 1];
                pBeamSection[2, 0] = b/2.0 + pBeamSectionGrid[0, 0];
                pBeamSection[2, 1] = -h/2.0+ pBeamSectionGrid[0, 1];
                pBeamSection[3, 0] = b/2.0 + pBeamSectionGrid[0, 0];
                pBeamSection[3, 1] = h/2.0 + pBeamSectionGrid[0, 1];
            }

            // Width dimension above the top edge: ticks start 0.03 clear of the section and extend
            // a further 0.15, and the line runs between the left and right corners.
            double[,] pDimWidth = new double[4, 2]; // width dimension drawing points
            {
                pDimWidth[0, 0] = pBeamSection[1, 0];
                pDimWidth[0, 1] = pBeamSection[1, 1] - 0.03;
                pDimWidth[1, 0] = pBeamSection[1, 0];
                pDimWidth[1, 1] = pBeamSection[1, 1] - 0.03 - 0.15;
                pDimWidth[2, 0] = pBeamSection[2, 0];
                pDimWidth[2, 1] = pBeamSection[1, 1] - 0.03 - 0.15;
                pDimWidth[3, 0] = pBeamSection[2, 0];
                pDimWidth[3, 1] = pBeamSection[2, 1] - 0.03;
            }

            // Text sits midway along the dimension line and 0.015 further up.
            double[,] pDimWidthTextGrid = new double[1, 2]; // text position grid for width
            {
                pDimWidthTextGrid[0, 0] = (pDimWidth[1, 0]+pDimWidth[2, 0])/2.0;
                pDimWidthTextGrid[0, 1] = pDimWidth[1, 1] - 0.015;
            }

            // Height dimension on the left: 0.03 clear plus 0.23 long ticks, running from the
            // bottom corner to the top corner.
            double[,] pDimHeight = new double[4, 2]; // height dimension drawing points
            {
                pDimHeight[0, 0] = pBeamSection[0, 0] - 0.03;
                pDimHeight[0, 1] = pBeamSection[0, 1];
                pDimHeight[1, 0] = pBeamSection[0, 0] - 0.03 - 0.23;
                pDimHeight[1, 1] = pBeamSection[0, 1];
                pDimHeight[2, 0] = pBeamSection[1, 0] - 0.03 - 0.23;
                pDimHeight[2, 1] = pBeamSection[1, 1];
                pDimHeight[3, 0] = pBeamSection[1, 0] - 0.03;
                pDimHeight[3, 1] = pBeamSection[1, 1];
            }

            double[,] pDimHeightTextGrid = new double[1, 2]; // text position grid for height
            {
                pDimHeightTextGrid[0, 0] = pDimHeight[1, 0] - 0.015;
                pDimHeightTextGrid[0, 1] = (pDimHeight[1, 1] + pDimHeight[2, 1])/2.0;
            }

            // d1 spans distance d upward from the bottom edge. Its ticks are 0.10 long, so this
            // column sits inside the height dimension, and dst below continues from the same point
            // to the top edge.
            double[,] pDimd1 = new double[4, 2]; // d1 distance dimension drawing points
            {
                pDimd1[0, 0] = pBeamSection[0, 0] - 0.03;
                pDimd1[0, 1] = pBeamSection[0, 1];
                pDimd1[1, 0] = pBeamSection[0, 0] - 0.03 - 0.10;
                pDimd1[1, 1] = pBeamSection[0, 1];
                pDimd1[2, 0] = pBeamSection[0, 0] - 0.03 - 0.10;
                pDimd1[2, 1] = pBeamSection[0, 1] - d;
                pDimd1[3, 0] = pBeamSection[0, 0] - 0.03;
                pDimd1[3, 1] = pBeamSection[0, 1] - d;
            }

            // Label at the middle of the vertical span, 0.015 to the left of the tick ends.
            double[,] pDimd1TextGrid = new double[1, 2]; // text position grid for d1 distance
            {
                pDimd1TextGrid[0, 0] = pDimd1[1, 0] - 0.015;
                pDimd1TextGrid[0, 1] = (pDimd1[1, 1] + pDimd1[2, 1])/2.0;
            }

            // Starts where d1 ends (bottom edge minus d) and reaches the top edge, so d1 and dst
            // together cover the full drawn height.
            double[,] pDimdst = new double[4, 2]; //  dst distance drawing points
            {
                pDimdst[0, 0] = pBeamSection[0, 0] - 0.03;
                pDimdst[0, 1] = pBeamSection[0, 1] - d;
                pDimdst[1, 0] = pBeamSection[0, 0] - 0.03 - 0.10;
                pDimdst[1, 1] = pBeamSection[0, 1] - d;
                pDimdst[2, 0] = pBeamSection[0, 0] - 0.03 - 0.10;
                pDimdst[2, 1] = pBeamSection[1, 1];
                pDimdst[3, 0] = pBeamSection[0, 0] - 0.03;
                pDimdst[3, 1] = pBeamSection[1, 1];
            }

            double[,] pDimdstTextGrid = new double[1, 2]; // text position grid for dst distance
            {
                pDimdstTextGrid[0, 0] = pDimdst[1, 0] - 0.015;
                pDimdstTextGrid[0, 1] = (pDimdst[1, 1] + pDimdst[2, 1])/2.0;
            }

            // Right-hand column 0.2 clear of the section with 0.13 long ticks; d2 spans ds2 upward
            // from the bottom edge at corner 3.
            double[,] pDimd2 = new double[4,2]; // d2 distance dimension drawing points
            {
                pDimd2[0,0] = pBeamSection[3,0] + 0.2;
                pDimd2[0,1] = pBeamSection[3,1];
                pDimd2[1,0] = pBeamSection[3,0] + 0.2 + 0.03 +0.10;
                pDimd2[1,1] = pBeamSection[3,1];
                pDimd2[2,0] = pBeamSection[3,0] + 0.2 + 0.03 +0.10;
                pDimd2[2,1] = pBeamSection[3,1] - ds2;
                pDimd2[3,0] = pBeamSection[3,0] + 0.2;
                pDimd2[3,1] = pBeamSection[3,1] - ds2;
            }
            double[,] pDimd2TextGrid = new double[1, 2]; // text position grid for d2 distance
            {
                pDimd2TextGrid[0, 0] = pDimd2[1, 0] - 0.015;
                pDimd2TextGrid[0, 1] = (pDimd2[1, 1] + pDimd2[2, 1])/2.0;
            }

            // Continues from the end of d2 up to the top edge at corner 2, mirroring the d1/dst
            // pair on the left.
            double[,] pDimdsc = new double[4, 2]; // dsc distance dimension drawing points
            {
                pDimdsc[0, 0] = pBeamSection[3, 0] + 0.2;
                pDimdsc[0, 1] = pBeamSection[3, 1] - ds2;
                pDimdsc[1, 0] = pBeamSection[3, 0] + 0.2 + 0.03 + 0.10;
                pDimdsc[1, 1] = pBeamSection[3, 1] - ds2;
                pDimdsc[2, 0] = pBeamSection[3, 0] + 0.2 + 0.03 + 0.10;
                pDimdsc[2, 1] = pBeamSection[2, 1];
                pDimdsc[3, 0] = pBeamSection[3, 0] + 0.2;
                pDimdsc[3, 1] = pBeamSection[2, 1];
            }

            double[,] pDimdscTextGrid = new double[1, 2]; // text position grid for dsc distance
            {
                pDimdscTextGrid[0, 0] = pDimdsc[1, 0] - 0.015;
                pDimdscTextGrid[0, 1] = (pDimdsc[1, 1] + pDimdsc[2, 1])/2.0;
            }

            // Ast note is centred 0.045 below the bottom edge; the Asc note below is centred 0.045
            // above the top edge.
            double[,] pNoteAst = new double[1,2];
            {
                pNoteAst[0,0] = (pBeamSection[0,0] + pBeamSection[3,0])/2.0;
                pNoteAst[0,1] = pBeamSection[0,1] + 0.03 + 0.015;
            }

            double[,] pNoteAsc = new double[1, 2];
            {
                pNoteAsc[0, 0] = (pBeamSection[1, 0] + pBeamSection[2, 0]) / 2.0;
                pNoteAsc[0, 1] = pBeamSection[1, 1] - 0.03 - 0.015;
            }

            #region poFrameDrawing = new Point[4]
            // All eight line arrays have exactly four points, so one loop converts them together
            // into the Point fields.
            for (int k = 0; k < 4; k++)
            {
                this.poFrameDrawing[k] = new Point(pFrameDrawing[k, 0], pFrameDrawing[k, 1]);
                this.poBeamSection[k] = new Point(pBeamSection[k, 0], pBeamSection[k, 1]);


                this.poDimWidthLine[k] = new Point(pDimWidth[k, 0], pDimWidth[k, 1]);

                this.poDimHeightLine[k] = new Point(pDimHeight[k, 0], pDimHeight[k, 1]);

                this.poDimd1Line[k] = new Point(pDimd1[k, 0], pDimd1[k, 1]);

                this.poDimdstLine[k] = new Point(pDimdst[k, 0], pDimdst[k, 1]);

                this.poDimd2Line[k] = new Point(pDimd2[k, 0], pDimd2[k, 1]);

                this.poDimdscLine[k] = new Point(pDimdsc[k, 0], pDimdsc[k, 1]);
            }

            this.poDimWidthText = new Point(pDimWidthTextGrid[0, 0], pDimWidthTextGrid[0, 1]);

            this.poDimHeightText = new Point(pDimHeightTextGrid[0, 0], pDimHeightTextGrid[0, 1]);

            this.poDimd1Text = new Point(pDimd1TextGrid[0, 0], pDimd1TextGrid[0, 1]);

            this.poDimdstText = new Point(pDimdstTextGrid[0, 0], pDimdstTextGrid[0, 1]);

            this.poDimd2Text = new Point(pDimd2TextGrid[0, 0], pDimd2TextGrid[0, 1]);

            this.poDimdscText = new Point(pDimdscTextGrid[0, 0], pDimdscTextGrid[0, 1]);

            this.poNoteAst = new Point(pNoteAst[0, 0], pNoteAst[0, 1]);

            this.poNoteAsc = new Point(pNoteAsc[0, 0], pNoteAsc[0, 1]);
            #endregion

            // Must run after poBeamSection is filled, since SetUpSteelBar positions the bars from
            // those corners; the arrays passed by ref receive one label per placed layer.
            string[] strDimSteelBottom = null, strDimSteelTop = null;
            this.SteelBarBottom = SetUpSteelBar(BeamData.Steel.ParameterAs1, ref strDimSteelBottom, Scale);
            // Passing false builds the top group from the top edge downward instead of from the
            // bottom edge upward.
            this.SteelBarTop = SetUpSteelBar(BeamData.Steel.ParameterAs2, ref strDimSteelTop, Scale, false);

            double dimTextsize = 0.06;
            // Zero thickness leaves the gray frame background without a visible outline.
            Pen nullPen = new Pen(System.Windows.Media.Brushes.White, 0);
            Pen redPen = new Pen(System.Windows.Media.Brushes.Black, 0.005);
            Pen bluePen = new Pen(System.Windows.Media.Brushes.Red, 0.005);
            Pen dimPen = new Pen(System.Windows.Media.Brushes.Blue, 0.001);
            Brush GrayBru = System.Windows.Media.Brushes.LightGray;
            Brush BlueBru = System.Windows.Media.Brushes.Red;
            Brush RedBru = System.Windows.Media.Brushes.Blue;
            DrawingGroup drawingGroup = new DrawingGroup();
            using (DrawingContext drawingContext = drawingGroup.Open())
            {
                drawingContext.DrawPolygon(GrayBru, nullPen, poFrameDrawing, FillRule.EvenOdd);

                drawingContext.DrawPolygon(GrayBru, redPen, this.poBeamSection, FillRule.EvenOdd);
                
                drawingContext.DrawPolyline(GrayBru, dimPen, this.poDimWidthLine, FillRule.EvenOdd);

                drawingContext.DrawPolyline(GrayBru, dimPen, this.poDimHeightLine, FillRule.EvenOdd);

                // b and h are multiplied by 1000 so the labels show millimetres like the steel
                // values.
                DrawingContextExtensions.DrawRotatedString(context: drawingContext, text: String.Format("b = {0}", (BeamData.b * 1000).ToString()), angle: 0, fontFamily: "Segoe UI",
                    size: dimTextsize, brush: RedBru, startPoint: this.poDimWidthText, alignment: TextAlignment.Center, vertAlignment: DrawingContextExtensions.VertAlignment.Top, masterAlignment: TextAlignment.Center);

                // Labels for vertical dimensions are passed an angle of -90 so they run along
                // their lines.
                DrawingContextExtensions.DrawRotatedString(context: drawingContext, text: String.Format("h = {0}", (BeamData.h * 1000).ToString()), angle: -90, fontFamily: "Segoe UI",
                    size: dimTextsize, brush: RedBru, startPoint: this.poDimHeightText, alignment: TextAlignment.Center, vertAlignment: DrawingContextExtensions.VertAlignment.Bottom, masterAlignment: TextAlignment.Right);

                // Bottom steel dimensions, label and bars are drawn only for a positive As; in
                // that case SetUpSteelBar has returned a non-null list.
                if (BeamData.Steel.ParameterAs1.As > 0)
                {
                    drawingContext.DrawPolyline(GrayBru, dimPen, this.poDimd1Line, FillRule.EvenOdd);

                    drawingContext.DrawPolyline(GrayBru, dimPen, this.poDimdstLine, FillRule.EvenOdd);

                    DrawingContextExtensions.DrawRotatedString(context: drawingContext, text: String.Format("d1 = {0}", BeamData.Steel.ParameterAs1.d.ToString("f0")), angle: -90, fontFamily: "Segoe UI",
                    size: dimTextsize, brush: RedBru, startPoint: this.poDimd1Text, alignment: TextAlignment.Center, vertAlignment: DrawingContextExtensions.VertAlignment.Bottom, masterAlignment: TextAlignment.Right);

                    DrawingContextExtensions.DrawRotatedString(context: drawingContext, text: String.Format("dst = {0}", BeamData.Steel.ParameterAs1.ds.ToString("f0")), angle: -90, fontFamily: "Segoe UI",
                        size: dimTextsize, brush: RedBru, startPoint: this.poDimdstText, alignment: TextAlignment.Center, vertAlignment: DrawingContextExtensions.VertAlignment.Bottom, masterAlignment: TextAlignment.Right);

                    DrawingContextExtensions.DrawRotatedString(context: drawingContext, text: String.Format("Ast = {0}", BeamData.Steel.ParameterAs1.As.ToString("f0")), angle: 0, fontFamily: "Segoe UI",
                    size: dimTextsize, brush: RedBru, startPoint: this.poNoteAst, alignment: TextAlignment.Center, vertAlignment: DrawingContextExtensions.VertAlignment.Middle , masterAlignment: TextAlignment.Center);


                    // CheckEnableAs controls only the bar circles and layer labels; the dimensions
                    // and Ast note above are drawn regardless.
                    if (BeamData.Steel.ParameterAs1.CheckEnableAs == true)
                    {
                        for (Int32 kk = 0; kk < this.SteelBarBottom.Count; kk++)
                        {
                            for (Int32 kg = 0; kg < this.SteelBarBottom[kk].Length; kg++)
                            {
                                // Dia / 2 is passed as both radii, so each bar is drawn as a
                                // circle.
                                drawingContext.DrawEllipse(BlueBru, bluePen, this.SteelBarBottom[kk][kg].BasePoint, this.SteelBarBottom[kk][kg].Dia / 2.0, this.SteelBarBottom[kk][kg].Dia / 2.0);
                            }

                            // Entries in the label array stay null for layers that were not built.
                            if (strDimSteelBottom[kk] != null)
                            {
                                // Layer label is placed 0.03 right of the section, at the height
                                // of the layer's last bar.
                                Point point = new Point(this.poBeamSection[3].X + 0.03, this.SteelBarBottom[kk][this.SteelBarBottom[kk].Length - 1].BasePoint.Y);
                                DrawingContextExtensions.DrawRotatedString(context: drawingContext, text: strDimSteelBottom[kk], angle: 0, fontFamily: "Segoe UI",
                                size: dimTextsize, brush: RedBru, startPoint: point, alignment: TextAlignment.Left, vertAlignment: DrawingContextExtensions.VertAlignment.Bottom, masterAlignment: TextAlignment.Left);
                            }
                        }
                    }
                }

                // Top steel mirrors the bottom block, with the same guard on As and on
                // CheckEnableAs.
                if (BeamData.Steel.ParameterAs2.As > 0)
                {
                    drawingContext.DrawPolyline(GrayBru, dimPen, this.poDimd2Line, FillRule.EvenOdd);

                    drawingContext.DrawPolyline(GrayBru, dimPen, this.poDimdscLine, FillRule.EvenOdd);

                    // d2 shows ParameterAs2.ds and dsc shows ParameterAs2.d, matching the drawn
                    // spans ds2 and the remainder to the top edge.
                    DrawingContextExtensions.DrawRotatedString(context: drawingContext, text: String.Format("d2 = {0}", BeamData.Steel.ParameterAs2.ds.ToString("f0")), angle: -90, fontFamily: "Segoe UI",
                        size: dimTextsize, brush: RedBru, startPoint: this.poDimd2Text, alignment: TextAlignment.Center, vertAlignment: DrawingContextExtensions.VertAlignment.Bottom, masterAlignment: TextAlignment.Right);

                    DrawingContextExtensions.DrawRotatedString(context: drawingContext, text: String.Format("dsc = {0}", BeamData.Steel.ParameterAs2.d.ToString("f0")), angle: -90, fontFamily: "Segoe UI",
                        size: dimTextsize, brush: RedBru, startPoint: this.poDimdscText, alignment: TextAlignment.Center, vertAlignment: DrawingContextExtensions.VertAlignment.Bottom, masterAlignment: TextAlignment.Right);

                    DrawingContextExtensions.DrawRotatedString(context: drawingContext, text: String.Format("Asc = {0}", BeamData.Steel.ParameterAs2.As.ToString("f0")), angle: 0, fontFamily: "Segoe UI",
                        size: dimTextsize, brush: RedBru, startPoint: this.poNoteAsc, alignment: TextAlignment.Center, vertAlignment: DrawingContextExtensions.VertAlignment.Top, masterAlignment: TextAlignment.Center);


                    if (BeamData.Steel.ParameterAs2.CheckEnableAs == true)
                    {
                        for (Int32 kk = 0; kk < this.SteelBarTop.Count; kk++)
                        {
                            for (Int32 kg = 0; kg < this.SteelBarTop[kk].Length; kg++)
                            {
                                drawingContext.DrawEllipse(BlueBru, bluePen, this.SteelBarTop[kk][kg].BasePoint, this.SteelBarTop[kk][kg].Dia / 2.0, this.SteelBarTop[kk][kg].Dia / 2.0);
                            }

                            if (strDimSteelTop[kk] != null)
                            {
                                // Corner 2 has the same X as corner 3, so top layer labels line up
                                // with bottom layer labels.
                                Point point = new Point(this.poBeamSection[2].X + 0.03, this.SteelBarTop[kk][this.SteelBarTop[kk].Length - 1].BasePoint.Y);
                                DrawingContextExtensions.DrawRotatedString(context: drawingContext, text: strDimSteelTop[kk], angle: 0, fontFamily: "Segoe UI",
                                size: dimTextsize, brush: RedBru, startPoint: point, alignment: TextAlignment.Left, vertAlignment: DrawingContextExtensions.VertAlignment.Bottom, masterAlignment: TextAlignment.Left);
                            }
                        }
                    }
                }
            }

			DrawingImage drawingImage = new DrawingImage(drawingGroup);
			return drawingImage;
		}

        /// <summary>
        /// Returns the bar layers for one steel group and fills str with "count Ø diameter" labels.
        /// Layers 1 to 4 are read from the group's As1..As4, n1..n4 and Dia1..Dia4, and placement
        /// starts from the bottom edge when Bottom is true, otherwise from the top edge.
        /// </summary>
        private List<SteelBar[]> SetUpSteelBar(ParameterSteel Steel, ref string[] str, Double scale, Boolean Bottom = true)
        {
            List<SteelBar[]> steelBars;
            // [m] width of beam section in drawing
            Double b = BeamData.b * scale;
            // [m] diameter of stirrup bar in drawing
            Double Fw = Steel.Dstirrup / 1000.0 * scale;
            // [m] concrete cover in drawing
            Double cnom = Steel.cnom / 1000.0 * scale;
            // [m] distance nominal between steel bar in drawing
            Double a = Steel.a / 1000.0 * scale;

            // Always four slots, one per possible layer, so callers can index by layer even when
            // fewer layers exist.
            str = new string[4];

            // A non-positive group area yields null rather than an empty list.
            if (Steel.As > 0)
            {
                steelBars = new List<SteelBar[]>();
                // Rows hold area, bar count and scaled diameter; columns are layers 1 to 4.
                List<Object[]> iniPara = new List<object[]>() { new object[4], new object[4], new object[4] };
                iniPara[0][0] = Steel.As1;//mm^2
                iniPara[1][0] = Steel.n1;//n
                iniPara[2][0] = Steel.Dia1 / 1000.0 * scale;//m

                iniPara[0][1] = Steel.As2;
                iniPara[1][1] = Steel.n2;
                iniPara[2][1] = Steel.Dia2 / 1000.0 * scale;

                iniPara[0][2] = Steel.As3;
                iniPara[1][2] = Steel.n3;
                iniPara[2][2] = Steel.Dia3 / 1000.0 * scale;

                iniPara[0][3] = Steel.As4;
                iniPara[1][3] = Steel.n4;
                iniPara[2][3] = Steel.Dia4 / 1000.0 * scale;

                // Layers must be contiguous: the first layer with a non-positive area ends the
                // loop. This keeps steelBars[kk] aligned with kk, and if As1 is not positive the
                // returned list is empty.
                for (int kk=0;kk<iniPara[0].Length;kk++)
                {
                    if ((Double)iniPara[0][kk] > 0)
                    {
                        // The unboxing casts require the area to be stored as a double and the
                        // count as an int.
                        steelBars.Add(new SteelBar[(Int32)iniPara[1][kk]]);
                        for (Int32 kg = 0; kg < steelBars[kk].Length; kg++)
                        {
                            steelBars[kk][kg] = new SteelBar();
                            steelBars[kk][kg].Dia = (Double)iniPara[2][kk];
                        }

                        Double r1, o, r2;
                        // r1 is the distance between the centres of the two outermost bars: the
                        // width minus cover and stirrup on both sides, minus one bar diameter.
                        r1 = b - 2 * (cnom + Fw) - steelBars[kk][0].Dia;

                        if (Bottom == true)
                        {
                            if (kk == 0)
                            {
                                // First bottom layer: centre is cover + stirrup + half a diameter
                                // above the bottom edge.
                                r2 = this.poBeamSection[0].Y - (cnom + Fw + steelBars[kk][0].Dia / 2.0);
                            }
                            else
                            {
                                // Each later bottom layer moves up by the previous layer's half
                                // diameter, the clear gap a and its own half diameter.
                                r2 = steelBars[kk - 1][0].BasePoint.Y - (steelBars[kk - 1][0].Dia / 2.0 + a + steelBars[kk][0].Dia / 2.0);
                            }
                        }
                        else
                        {
                            if (kk == 0)
                            {
                                // Top layers start below the top edge and stack downward by the
                                // same rule.
                                r2 = this.poBeamSection[1].Y + (cnom + Fw + steelBars[kk][0].Dia / 2.0);
                            }
                            else
                            {
                                r2 = steelBars[kk - 1][0].BasePoint.Y + (steelBars[kk - 1][0].Dia / 2.0 + a + steelBars[kk][0].Dia / 2.0);
                            }
                        }

                        // A single bar is centred horizontally, which also avoids dividing by zero
                        // in the spacing.
                        if (steelBars[kk].Length == 1)
                        {
                            o = (this.poBeamSection[0].X + this.poBeamSection[2].X) / 2.0;
                            steelBars[kk][0].BasePoint = new Point (o, r2);
                        }
                        else
                        {
                            // Equal spacing between the outer centres. Example: b = 0.65, cnom +
                            // Fw = 0.05, Dia = 0.03 and 3 bars give r1 = 0.52 and r3 = 0.26, so
                            // the bars sit at left + 0.065, 0.325 and 0.585, and the last is 0.065
                            // from the right edge.
                            Double r3 = r1 / (steelBars[kk].Length - 1);
                            o = this.poBeamSection[0].X + (cnom + Fw) + steelBars[kk][0].Dia / 2.0;
                            for (Int32 kg = 0; kg < steelBars[kk].Length; kg++)
                            {
                                steelBars[kk][kg].BasePoint = new Point (o + kg*r3, r2);
                            }
                        }
                        // The diameter is converted back to millimetres by undoing the scale, so
                        // the label shows the input size.
                        str[kk] = iniPara[1][kk] + "Ø" + ((double)iniPara[2][kk] * 1000 / scale).ToString("f0");
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else
            {
                steelBars = null;
            }

            return steelBars;
        }

        /// <summary>
        /// Builds a fixed sample: a lime circle of radius 3 with a green outline at (50, 50), and a
        /// two-line text centred on the same point.
        /// </summary>
        public DrawingImage ExampleDrawingImage()
        {
            Point poRectangle = new Point();
            {
                poRectangle = new Point(50, 50);
            }

            Pen redPen = new Pen(System.Windows.Media.Brushes.Green, 1);
            Brush blueBru = System.Windows.Media.Brushes.Lime;
            DrawingGroup drawingGroup = new DrawingGroup();
            using (DrawingContext drawingContext = drawingGroup.Open())
            {
                drawingContext.DrawEllipse(blueBru, redPen, poRectangle, 3, 3);
                DrawingContextExtensions.DrawRotatedString(context: drawingContext, text: String.Format("TOP\nLEFT"), angle: 0, fontFamily: "Segoe UI",
                        size: 15, brush: System.Windows.Media.Brushes.Black, startPoint: poRectangle, alignment: TextAlignment.Center, vertAlignment: DrawingContextExtensions.VertAlignment.Middle, masterAlignment: TextAlignment.Left);
            }

            DrawingImage drawingImage = new DrawingImage(drawingGroup);
            return drawingImage;
        }

        /// <summary>
        /// Combines a filled rectangle and a closed triangle into one DrawingImage held in a local
        /// variable; IsClosed joins the last segment back to the start point.
        /// </summary>
        private void Example2DGraphic()
        {
            RectangleGeometry rectangle = new RectangleGeometry();
            rectangle.Rect = new Rect(new Point(10, 0), new Point(40, 10));

            PathFigure pf = new PathFigure();
            pf.StartPoint = new Point(10, 10);
            pf.IsClosed = true;
            LineSegment ls = new LineSegment(new Point(0, 20), true);
            pf.Segments.Add(ls);
            LineSegment ls2 = new LineSegment(new Point(20, 20), true);
            pf.Segments.Add(ls2);

            PathGeometry pathsection = new PathGeometry();

            pathsection.Figures.Add(pf);

            GeometryGroup drawinggr1 = new GeometryGroup();
            drawinggr1.Children.Add(rectangle);

            GeometryGroup drawinggr2 = new GeometryGroup();
            drawinggr2.Children.Add(pathsection);

            GeometryDrawing gr1 = new GeometryDrawing();
            gr1.Brush = Brushes.Aqua;
            gr1.Pen = new Pen(Brushes.Red, 0.5);
            gr1.Geometry = drawinggr1;

            GeometryDrawing gr2 = new GeometryDrawing();
            gr2.Brush = Brushes.Orange;
            gr2.Pen = new Pen(Brushes.Black, 0.5);
            gr2.Geometry = drawinggr2;

            DrawingGroup draminggg = new DrawingGroup();
            draminggg.Children.Add(gr1);
            draminggg.Children.Add(gr2);

            DrawingImage simpleDrawingImage = new DrawingImage(draminggg);
        }
    }
}

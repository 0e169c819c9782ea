/*
 * Builds the cross-section outline of a T-beam: a flange beff wide and hf thick joined to a web b
 * wide, with total depth h, all centred on BasePoint. Changing any of the four sizes re-checks
 * that their product is positive. DefinePoint traces ten points in order around the outline.
 * Drawing fills that polygon, strokes its edges as two polylines and marks both cut flange ends
 * with break lines.
 */
using System.Windows;
using System.Windows.Media;
using Graphic2D;
using Graphic2D.GraphicClassBase;

namespace FRP_BeamShear.Graphic2D.Elements
{
    public class BeamTSectionBoundary : GraphicBaseElement
    {
        #region =============== Properties ================
        private double _h; /*mm*/ public double h { get => _h; set { _h = value; OnPropertyChanged("h"); } }
        private double _hf; /*mm*/ public double hf { get => _hf; set { _hf = value; OnPropertyChanged("hf"); } }
        private double _b; /*mm*/ public double b { get => _b; set { _b = value; OnPropertyChanged("b"); } }
        private double _beff; /*mm*/ public double beff { get => _beff; set { _beff = value; OnPropertyChanged("beff"); } }
        #endregion
        #region =============== Constructure ===========
        public BeamTSectionBoundary(DrawingContext DrawingContext, Point BasePoint) : base(DrawingContext, BasePoint)
        {
        }
        #endregion
        #region =============== Function - Method =========
        protected override void NotifyPropertyChanging(string newName)
        {
            base.NotifyPropertyChanging(newName);
            if (newName == "h" || newName == "hf" || newName == "b" || newName == "beff")
            {
                // A zero in any of the four sizes clears the flag and leaves the outline undrawn.
                if (h * hf * b * beff > 0) checkVariable = true;
                else checkVariable = false;
            }
        }
        protected override void DefinePoint()
        {
            double hw = h - hf; //mm
            double[,] ArrPoint = new double[2, 10]; //mm
            // Points 0 to 3 lie on the edge at Y - h/2 (flange end, web side, web side, flange
            // end). Points 4 and 5 lie under the right flange, 6 and 7 on the far edge of the web,
            // and 8 and 9 under the left flange. With b = 300, beff = 1000, h = 600, hf = 100 and
            // BasePoint (0,0), point 5 is (150, -200).
            ArrPoint[0, 0] = BasePoint.X - 0.5 * beff;
            ArrPoint[1, 0] = BasePoint.Y - 0.5 * h;
            ArrPoint[0, 1] = BasePoint.X - 0.5 * b;
            ArrPoint[1, 1] = BasePoint.Y - 0.5 * h;
            ArrPoint[0, 2] = BasePoint.X + 0.5 * b;
            ArrPoint[1, 2] = BasePoint.Y - 0.5 * h;
            ArrPoint[0, 3] = BasePoint.X + 0.5 * beff;
            ArrPoint[1, 3] = BasePoint.Y - 0.5 * h;
            ArrPoint[0, 4] = BasePoint.X + 0.5 * beff;
            ArrPoint[1, 4] = BasePoint.Y - 0.5 * h + hf;
            ArrPoint[0, 5] = BasePoint.X + 0.5 * b;
            ArrPoint[1, 5] = BasePoint.Y - 0.5 * h + hf;
            ArrPoint[0, 6] = BasePoint.X + 0.5 * b;
            ArrPoint[1, 6] = BasePoint.Y + 0.5 * h;
            ArrPoint[0, 7] = BasePoint.X - 0.5 * b;
            ArrPoint[1, 7] = BasePoint.Y + 0.5 * h;
            ArrPoint[0, 8] = BasePoint.X - 0.5 * b;
            ArrPoint[1, 8] = BasePoint.Y - 0.5 * h + hf;
            ArrPoint[0, 9] = BasePoint.X - 0.5 * beff;
            ArrPoint[1, 9] = BasePoint.Y - 0.5 * h + hf;
            PointElement = GraphicUtilities.SetUpPoint(ArrPoint);
        }
        protected override void Drawing()
        {
            Point[][] ArrPoint = new Point[2][];
            ArrPoint[0] = new Point[] { PointElement[0], PointElement[1], PointElement[2], PointElement[3] };
            ArrPoint[1] = new Point[] { PointElement[4], PointElement[5], PointElement[6], PointElement[7], PointElement[8], PointElement[9] };
            // The polygon over all ten points gives the fill. Edges 3 to 4 and 9 to 0 are left out
            // of both polylines because the break lines below stand in for the two flange ends.
            DrawingContext.DrawPolygon(Brush, Pens[1], PointElement, FillRule.EvenOdd);
            // The outer flange edge is stroked with a white brush, while the rest of the outline
            // uses the element's own brush.
            DrawingContext.DrawPolyline(Brushes.White, Pens[0], ArrPoint[0], FillRule.EvenOdd);
            DrawingContext.DrawPolyline(Brush, Pens[0], ArrPoint[1], FillRule.EvenOdd);
            DrawingContext.DrawBreakLine(Brushes.White, Pens[0], PointElement[0], PointElement[9], 0.5 * hf, 0.1 * hf,
                FillRule.EvenOdd);
            DrawingContext.DrawBreakLine(Brushes.White, Pens[0], PointElement[3], PointElement[4], 0.5 * hf, 0.1 * hf,
                FillRule.EvenOdd);
        }
        #endregion
    }
}

/*
 * Builds the elevation outline of a T-beam: a rectangle lf long and h deep, centred on BasePoint,
 * with a line hf in from one long edge marking the flange. Setting h, hf or lf re-runs the
 * validity check. DefinePoint turns the three sizes into six points in PointElement, which Drawing
 * then reads, so DefinePoint must run before Drawing.
 */
using System.Windows;
using System.Windows.Media;
using Graphic2D;
using Graphic2D.GraphicClassBase;

namespace FRP_BeamShear.Graphic2D.Elements
{
    public class BeamTElevationBoundary : GraphicBaseElement
    {
        #region =============== Properties ================
        private double _h; /*mm*/ public double h { get => _h; set { _h = value; OnPropertyChanged("h"); } }
        private double _hf; /*mm*/ public double hf { get => _hf; set { _hf = value; OnPropertyChanged("hf"); } }
        private double _lf; /*mm*/ public double lf { get => _lf; set { _lf = value; OnPropertyChanged("lf"); } }
        #endregion
        #region =============== Constructure ===========
        public BeamTElevationBoundary(DrawingContext DrawingContext, Point BasePoint) : base(DrawingContext, BasePoint)
        {
        }
        #endregion
        #region =============== Function - Method =========
        protected override void NotifyPropertyChanging(string newName)
        {
            base.NotifyPropertyChanging(newName);
            if (newName == "h" || newName == "hf" || newName == "lf")
            {
                // Only a positive product marks the outline as drawable, so hf = 0, for example,
                // clears the flag.
                if (h * hf * lf > 0) checkVariable = true;
                else checkVariable = false;
            }
        }
        protected override void DefinePoint()
        {
            double hw = h - hf; //mm
            double[,] ArrPoint = new double[2, 6]; //mm
            // Points 0 and 1 are the ends of the edge at Y - h/2, points 2 and 3 are the ends of
            // the flange line hf in from it, and points 4 and 5 are the ends of the opposite edge.
            // With h = 600, hf = 100, lf = 2000 and BasePoint (0,0), point 2 is (-1000, -200).
            ArrPoint[0, 0] = BasePoint.X - 0.5 * lf;
            ArrPoint[1, 0] = BasePoint.Y - 0.5 * h;
            ArrPoint[0, 1] = BasePoint.X + 0.5 * lf;
            ArrPoint[1, 1] = BasePoint.Y - 0.5 * h;
            ArrPoint[0, 2] = BasePoint.X - 0.5 * lf;
            ArrPoint[1, 2] = BasePoint.Y - 0.5 * h + hf;
            ArrPoint[0, 3] = BasePoint.X + 0.5 * lf;
            ArrPoint[1, 3] = BasePoint.Y - 0.5 * h + hf;
            ArrPoint[0, 4] = BasePoint.X - 0.5 * lf;
            ArrPoint[1, 4] = BasePoint.Y + 0.5 * h;
            ArrPoint[0, 5] = BasePoint.X + 0.5 * lf;
            ArrPoint[1, 5] = BasePoint.Y + 0.5 * h;
            PointElement = GraphicUtilities.SetUpPoint(ArrPoint);
        }
        protected override void Drawing()
        {
            Point[][] ArrPoint = new Point[2][];
            // The first polyline walks 1, 0, 4, 5, so the edge from 1 to 5 stays open and the
            // break line below stands in for it. The second polyline is the flange line alone.
            ArrPoint[0] = new Point[] { PointElement[1], PointElement[0], PointElement[4], PointElement[5] };
            ArrPoint[1] = new Point[] { PointElement[2], PointElement[3] };
            DrawingContext.DrawPolyline(Brush, Pens[0], ArrPoint[0], FillRule.EvenOdd);
            DrawingContext.DrawPolyline(Brush, Pens[0], ArrPoint[1], FillRule.EvenOdd);
            // Both size arguments of the break mark scale with hf, so a deeper flange gives a
            // larger mark.
            DrawingContext.DrawBreakLine(Brushes.White, Pens[0], PointElement[1], PointElement[5], 0.5 * hf, 0.1 * hf,
                FillRule.EvenOdd);
        }
        #endregion
    }
}

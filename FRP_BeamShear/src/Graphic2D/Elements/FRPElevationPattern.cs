/*
 * Defines one inclined FRP strip in elevation as a four-point polygon whose corner 0 is BasePoint.
 * The strip runs at angle alpha up to a depth df and is wf wide. The values a and b turn these
 * into horizontal lengths. DefinePoint either builds the full parallelogram or cuts the strip at
 * the vertical line Dist back from BasePoint when the strip would reach past that line.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Graphic2D;
using Graphic2D.GraphicClassBase;

namespace FRP_BeamShear.Graphic2D.Elements
{
    public class FRPElevationPattern : GraphicBaseElement
    {
        #region =============== Properties ================
        private double _n; /*0 -> ns-1*/ public double n { get => _n; set { _n = value; OnPropertyChanged("n"); } }
        private double _df; /*mm*/ public double df { get => _df; set { _df = value; OnPropertyChanged("df"); } }
        private double _wf;//mm
        public double wf
        {
            get => _wf;
            set { _wf = value; OnPropertyChanged("wf"); }
        }//mm
        private double _alpha; /*degree*/ public double alpha { get => _alpha; set { _alpha = value; OnPropertyChanged("alpha"); } }
        private double _Dist; /*mm*/ public double Dist { get => _Dist; set { _Dist = value; OnPropertyChanged("Dist"); } }
        private double _a;
        private double _b;
        /// <summary>
        /// Horizontal width of the strip, wf / |sin alpha|: for alpha = 45 and wf = 50 this is
        /// 70.71. Only absolute trig values are used here and below, so alpha and 180 - alpha give
        /// the same shape. Each read also stores the result in its backing field.
        /// </summary>
        public double a => _a = wf / System.Math.Abs(System.Math.Sin(alpha * Math.PI / 180.0));//mm
        /// <summary>
        /// Horizontal run of the strip over the depth df, df / |tan alpha|: for alpha = 45 and df =
        /// 500 this is 500, and it nears 0 as alpha nears 90.
        /// </summary>
        public double b => _b = df / System.Math.Abs(System.Math.Tan(alpha * Math.PI / 180.0)); //mm
        #endregion
        #region =============== Constructure ===========
        public FRPElevationPattern(DrawingContext DrawingContext, Point BasePoint) : base(DrawingContext, BasePoint)
        {
        }
        #endregion
        #region =============== Function - Method =========
        protected override void NotifyPropertyChanging(string newName)
        {
            base.NotifyPropertyChanging(newName);
            if (newName == "df" || newName == "wf" || newName == "alpha" || newName == "Dist")
            {
                // Dist is part of the product, so a strip at Dist = 0, or with alpha = 0, is
                // marked invalid.
                if (df * wf * alpha * Dist != 0) checkVariable = true;
                else checkVariable = false;
            }
        }
        protected override void DefinePoint()
        {
            double[,] ArrPoint = new double[2, 4]; //mm
            // The strip is cut only when Dist falls short of b by more than 1e-4, so a Dist equal
            // to b within rounding still gets the full parallelogram. Example: alpha = 45, wf =
            // 50, df = 500 and Dist = 200 give b = 500, so the strip is cut at X - 200.
            if (Dist < b && Math.Abs(Dist - b) > Math.Pow(10, -4))
            {
                // Vertical width of the strip, wf / |cos alpha|, which is 70.71 in the example. It
                // equals a times |tan alpha|, so the cut edge from point 1 to point 2 ends on the
                // strip's far side. In the example, point 1 is (X - 200, Y - 200) and point 2 is
                // (X - 200, Y - 270.71).
                double wff = wf / System.Math.Abs(System.Math.Cos(alpha * Math.PI / 180.0));
                ArrPoint[0, 0] = BasePoint.X;
                ArrPoint[1, 0] = BasePoint.Y;
                ArrPoint[0, 1] = BasePoint.X - Dist;
                ArrPoint[1, 1] = BasePoint.Y - Dist * System.Math.Abs(System.Math.Tan(alpha * Math.PI / 180.0));
                ArrPoint[0, 2] = BasePoint.X - Dist;
                ArrPoint[1, 2] = BasePoint.Y - Dist * System.Math.Abs(System.Math.Tan(alpha * Math.PI / 180.0)) - wff;
                ArrPoint[0, 3] = BasePoint.X + a;
                ArrPoint[1, 3] = BasePoint.Y;
            }
            else
            {
                // Full parallelogram: the edge from BasePoint to X + a is repeated at the same
                // length, shifted back by b and across by df.
                ArrPoint[0, 0] = BasePoint.X;
                ArrPoint[1, 0] = BasePoint.Y;
                ArrPoint[0, 1] = BasePoint.X - b;
                ArrPoint[1, 1] = BasePoint.Y - df;
                ArrPoint[0, 2] = BasePoint.X - b + a;
                ArrPoint[1, 2] = BasePoint.Y - df;
                ArrPoint[0, 3] = BasePoint.X + a;
                ArrPoint[1, 3] = BasePoint.Y;
            }
            PointElement = GraphicUtilities.SetUpPoint(ArrPoint);
        }
        protected override void Drawing()
        {
            DrawingContext.DrawPolygon(Brush, Pens[0], PointElement, FillRule.EvenOdd);
        }
        #endregion
    }
}

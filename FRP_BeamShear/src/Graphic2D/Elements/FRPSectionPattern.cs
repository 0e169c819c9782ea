/*
 * Computes and draws, on a WPF DrawingContext, the outline of FRP strips around a beam section of
 * width b and height df. Property setters raise OnPropertyChanged, and NotifyPropertyChanging sets
 * checkVariable only when b, df and tf are nonzero and CheckConfiguration has a value. DefinePoint
 * builds eight points. Drawing fills them either as two separate side rectangles (true) or as one
 * closed polygon that also bridges over the top (false).
 */
using System.Windows;
using System.Windows.Media;
using Graphic2D;

namespace FRP_BeamShear.Graphic2D.Elements
{
    class FRPSectionPattern : global::Graphic2D.GraphicClassBase.GraphicBaseElement
    {
        #region Members
        bool? _CheckConfiguration;
        double _tf;
        double _df;
        double _b;
        #endregion

        public FRPSectionPattern(DrawingContext DrawingContext, Point BasePoint)
            : base(DrawingContext, BasePoint)
        {
        }

        protected override void NotifyPropertyChanging(string newName)
        {
            base.NotifyPropertyChanging(newName);
            // tf only takes part in this check; the geometry does not use it.
            if (newName == "b" || newName == "df" || newName == "tf" || newName == "CheckConfiguration")
            {
                if (b * df * tf != 0 && CheckConfiguration.HasValue) { this.checkVariable = true; }
                else { this.checkVariable = false; }
            }
        }

        protected override void DefinePoint()
        {
            // Each strip is offset wide and sits offset/2 outside the face at b/2. For example, b
            // = 0.3 gives offset 0.012, inner edges at ±0.156 and outer edges at ±0.168 from
            // BasePoint.X.
            double offset = b * 0.04;
            double[,] array = new double[2, 8];

            // CheckConfiguration must have a value here, since .Value on a null bool? throws
            // InvalidOperationException.
            if (CheckConfiguration.Value)
            {
                array[0, 0] = BasePoint.X - (b / 2 + offset / 2 + offset); array[1, 0] = BasePoint.Y;
                array[0, 1] = BasePoint.X - (b / 2 + offset / 2 + offset); array[1, 1] = BasePoint.Y - df;
                array[0, 2] = BasePoint.X - (b / 2 + offset / 2 + 0); array[1, 2] = BasePoint.Y - df;
                array[0, 3] = BasePoint.X - (b / 2 + offset / 2 + 0); array[1, 3] = BasePoint.Y;

                array[0, 4] = BasePoint.X + (b / 2 + offset / 2 + 0); array[1, 4] = BasePoint.Y;
                array[0, 5] = BasePoint.X + (b / 2 + offset / 2 + 0); array[1, 5] = BasePoint.Y - df;
                array[0, 6] = BasePoint.X + (b / 2 + offset / 2 + offset); array[1, 6] = BasePoint.Y - df;
                array[0, 7] = BasePoint.X + (b / 2 + offset / 2 + offset); array[1, 7] = BasePoint.Y;
            }
            else
            {
                // The outer points rise to 1.5*offset above the base Y and the inner points to
                // offset/2. The polygon 0→7 closing back to 0 therefore forms a band of thickness
                // offset across the top, joining the two side strips.
                array[0, 0] = BasePoint.X - (b / 2 + offset / 2 + offset); array[1, 0] = BasePoint.Y + (offset / 2 + offset);
                array[0, 1] = BasePoint.X - (b / 2 + offset / 2 + offset); array[1, 1] = BasePoint.Y - df;
                array[0, 2] = BasePoint.X - (b / 2 + offset / 2 + 0); array[1, 2] = BasePoint.Y - df;
                array[0, 3] = BasePoint.X - (b / 2 + offset / 2 + 0); array[1, 3] = BasePoint.Y + (offset / 2 + 0);

                array[0, 4] = BasePoint.X + (b / 2 + offset / 2 + 0); array[1, 4] = BasePoint.Y + (offset / 2 + 0);
                array[0, 5] = BasePoint.X + (b / 2 + offset / 2 + 0); array[1, 5] = BasePoint.Y - df;
                array[0, 6] = BasePoint.X + (b / 2 + offset / 2 + offset); array[1, 6] = BasePoint.Y - df;
                array[0, 7] = BasePoint.X + (b / 2 + offset / 2 + offset); array[1, 7] = BasePoint.Y + (offset / 2 + offset);
            }

            // Row 0 of the array holds X values and row 1 holds Y values, one column per point.
            PointElement = global::Graphic2D.GraphicUtilities.SetUpPoint(array);
        }

        protected override void Drawing()
        {
            if (CheckConfiguration.Value)
            {
                // Points 0 to 3 form the left strip and points 4 to 7 the right strip, each filled
                // as its own polygon.
                Point[][] p = new Point[2][];
                p[0] = new Point[] { PointElement[0], PointElement[1], PointElement[2], PointElement[3] };
                p[1] = new Point[] { PointElement[4], PointElement[5], PointElement[6], PointElement[7] };

                for (int i = 0; i <= p.GetUpperBound(0); i++)
                    DrawingContext.DrawPolygon(Brush, Pens[0], p[i], FillRule.EvenOdd);
            }
            else
                DrawingContext.DrawPolygon(Brush, Pens[0], PointElement, FillRule.EvenOdd);
        }

        #region Properties
        public bool? CheckConfiguration
        {
            get { return _CheckConfiguration; }
            set { _CheckConfiguration = value; OnPropertyChanged("CheckConfiguration"); }
        }

        public double tf
        {
            get { return _tf; }
            set { _tf = value; OnPropertyChanged("tf"); }
        }

        public double b
        {
            get { return _b; }
            set { _b = value; OnPropertyChanged("b"); }
        }

        public double df
        {
            get { return _df; }
            set { _df = value; OnPropertyChanged("df"); }
        }
        #endregion
    }
}

/*
 * Computes and draws, on a WPF DrawingContext, a filled rectangle of width bs and height hs
 * centred on the base point. NotifyPropertyChanging sets checkVariable only when bs, hs and d are
 * all nonzero. DefinePoint builds the four corners, and Drawing fills them with the first pen and
 * the brush.
 */
using System.Windows;
using System.Windows.Media;
using Graphic2D;

namespace FRP_BeamShear.Graphic2D.Elements
{
    public class SteelPattern : global::Graphic2D.GraphicClassBase.GraphicBaseElement
    {
        #region Members
        double _bs;
        double _hs;
        double _d;
        #endregion

        public SteelPattern(DrawingContext DrawingContext, Point BasePoint) : base(DrawingContext, BasePoint)
        {
        }
        protected override void NotifyPropertyChanging(string newName)
        {
            base.NotifyPropertyChanging(newName);
            // d only takes part in this check; the rectangle does not use it.
            if (newName == "bs" || newName == "hs" || newName == "d")
            {
                if (bs * hs * d != 0) { this.checkVariable = true; }
                else { this.checkVariable = false; }
            }
        }

        protected override void DefinePoint()
        {
            double[,] array = new double[2, 4];

            // The corners go round from the one with the smaller X and Y. For example, bs = hs =
            // 0.02 at (1, 1) gives corners from (0.99, 0.99) to (1.01, 1.01).
            array[0, 0] = BasePoint.X - bs / 2; array[1, 0] = BasePoint.Y - hs / 2;
            array[0, 1] = BasePoint.X + bs / 2; array[1, 1] = BasePoint.Y - hs / 2;
            array[0, 2] = BasePoint.X + bs / 2; array[1, 2] = BasePoint.Y + hs / 2;
            array[0, 3] = BasePoint.X - bs / 2; array[1, 3] = BasePoint.Y + hs / 2;

            PointElement = global::Graphic2D.GraphicUtilities.SetUpPoint(array);
        }

        protected override void Drawing()
        {
            DrawingContext.DrawPolygon(Brush, Pens[0], PointElement, FillRule.EvenOdd);
        }


        #region Properties
        public double bs
        {
            get { return _bs; }
            set { _bs = value; OnPropertyChanged("bs"); }
        }

        public double hs
        {
            get { return _hs; }
            set { _hs = value; OnPropertyChanged("hs"); }
        }

        public double d
        {
            get { return _d; }
            set { _d = value; OnPropertyChanged("d"); }
        }
        #endregion
    }
}

/*
 * Draws a plain rectangular frame with one corner at BasePoint, extending Width along X and Height
 * along Y. The size setters re-run a nonzero check, then DefinePoint places the four corners and
 * Drawing fills and strokes them as one polygon.
 */
using System.Windows;
using System.Windows.Media;
using Graphic2D;
using Graphic2D.GraphicClassBase;

namespace FRP_BeamShear.Graphic2D.Elements
{
    public class DrawingFrame : GraphicBaseElement
    {
        #region =============== Properties ================
        private double _Height; /*mm*/ public double Height { get => _Height; set { _Height = value; OnPropertyChanged("Height"); } }
        private double _Width; /*mm*/ public double Width { get => _Width; set { _Width = value; OnPropertyChanged("Width"); } }
        #endregion
        #region =============== Constructure ===========
        public DrawingFrame(DrawingContext DrawingContext, Point BasePoint) : base(DrawingContext, BasePoint)
        {
        }
        #endregion
        #region =============== Function - Method =========
        protected override void NotifyPropertyChanging(string newName)
        {
            base.NotifyPropertyChanging(newName);
            if (newName == "Height" || newName == "Width")
            {
                // Only a nonzero product is needed here, so a negative Width or Height is accepted
                // and places the frame on the other side of BasePoint; a Width of 0 clears the
                // flag.
                if (Height * Width != 0) checkVariable = true;
                else checkVariable = false;
            }
        }
        protected override void DefinePoint()
        {
            double[,] ArrPoint = new double[2, 4]; //mm
            // Corners go BasePoint, then +Width, then +Width and +Height, then +Height, so the
            // polygon closes without crossing itself.
            ArrPoint[0, 0] = BasePoint.X;
            ArrPoint[1, 0] = BasePoint.Y;
            ArrPoint[0, 1] = BasePoint.X + Width;
            ArrPoint[1, 1] = BasePoint.Y;
            ArrPoint[0, 2] = BasePoint.X + Width;
            ArrPoint[1, 2] = BasePoint.Y + Height;
            ArrPoint[0, 3] = BasePoint.X;
            ArrPoint[1, 3] = BasePoint.Y + Height;
            PointElement = GraphicUtilities.SetUpPoint(ArrPoint);
        }
        protected override void Drawing()
        {
            DrawingContext.DrawPolygon(Brush, Pens[0], PointElement, FillRule.EvenOdd);
        }
        #endregion
    }
}

using System.Windows;
using System.Windows.Media;

namespace Graphic2D
{
    /// <summary>
    /// Base for a whole picture: each read of DrawingImage opens a new drawing, lets the derived
    /// class define and then add its members, and returns the closed drawing.
    /// </summary>
    public class GraphicBaseImage
    {
        private DrawingContext _DrawingContext;
        private Point _BasePoint;
        private GraphicPen _Pens;
        private GraphicBrush _Brushes;

        public GraphicBaseImage()
        {
            Pens = new GraphicPen();
            Brushes = new GraphicBrush();
        }

        public DrawingImage DrawingImage
        {
            get
            {
                DrawingGroup drawingGroup = new DrawingGroup();
                using (DrawingContext drawingContext = drawingGroup.Open())
                {
                    DrawingContext = drawingContext;
                    DefineMember();
                    AddMember();
                }
                return new DrawingImage(drawingGroup);
            }
        }

        protected virtual void DefineMember() { }
        protected virtual void AddMember() { }

        protected DrawingContext DrawingContext { get => _DrawingContext; private set => _DrawingContext = value; }
        /// <summary>
        /// The picture's origin, (0, 0).
        /// </summary>
        protected Point BasePoint { get => _BasePoint; private set => _BasePoint = value; }
        public GraphicPen Pens { get => _Pens; private set => _Pens = value; }
        public GraphicBrush Brushes { get => _Brushes; private set => _Brushes = value; }
    }
}

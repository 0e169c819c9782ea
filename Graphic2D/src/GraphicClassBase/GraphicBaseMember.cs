using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace Graphic2D.GraphicClassBase
{
    /// <summary>
    /// Base for members (a section, an elevation): DefineMember builds the elements on each
    /// property change that leaves checkVariable true; AddMember, AddDim and AddText draw them,
    /// and draw nothing while checkVariable is false.
    /// </summary>
    public class GraphicBaseMember : ClassBase
    {
        private GraphicPen _Pens;
        private GraphicBrush _Brushes;
        private GraphicDimension _Dimension;
        private double _Scale;

        public GraphicBaseMember(DrawingContext DrawingContext, Point BasePoint) : base(DrawingContext, BasePoint)
        {
            Pens = new GraphicPen();
            Brushes = new GraphicBrush();
            Dimension = new GraphicDimension();
        }
        protected override void ClassBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (checkVariable) DefineMember();
        }
        public void AddMember()
        {
            if (checkVariable) Drawing();
        }
        public void AddDim()
        {
            if (checkVariable) Dim();
        }
        public void AddText()
        {
            if (checkVariable) Text();
        }

        protected virtual void DefineMember() { }
        protected virtual void Drawing() { }
        protected virtual void Dim() { }
        protected virtual void Text() { }

        /// <summary>
        /// Drawing units per metre of the real member, set by the image before the sizes.
        /// </summary>
        public double Scale { get => _Scale; set => _Scale = value; }
        public GraphicPen Pens { get => _Pens; private set => _Pens = value; }
        public GraphicBrush Brushes { get => _Brushes; private set => _Brushes = value; }
        public GraphicDimension Dimension { get => _Dimension; private set => _Dimension = value; }
    }
}

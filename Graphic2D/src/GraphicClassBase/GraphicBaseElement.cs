using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace Graphic2D.GraphicClassBase
{
    /// <summary>
    /// Base for single elements; a subclass fills PointElement in DefinePoint and draws it in
    /// Drawing. Points are recomputed on each property change that leaves checkVariable true.
    /// </summary>
    public class GraphicBaseElement : ClassBase
    {
        #region Declaration Initial Variable
        private Point[] _PointElement;
        private Pen[] _Pens;
        private Brush _Brush;
        #endregion
        public GraphicBaseElement(DrawingContext DrawingContext, Point BasePoint) : base(DrawingContext, BasePoint)
        {

        }
        protected override void ClassBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (checkVariable) DefinePoint();
        }
        /// <summary>
        /// Pens and Brush are stored before Drawing runs so the override can read them; PenSub may
        /// be null. Nothing is drawn while checkVariable is false, as the points were never set.
        /// </summary>
        public void AddElement(Pen Pen, Brush Brush, Pen PenSub = null)
        {
            this.Pens = new Pen[] { Pen, PenSub };
            this.Brush = Brush;
            if (checkVariable) Drawing();
        }
        protected virtual void DefinePoint() { }
        protected virtual void Drawing() { }
        #region Public Properties
        public Point[] PointElement
        {
            get => _PointElement;
            protected set => _PointElement = value;
        }
        public Pen[] Pens
        {
            get => _Pens;
            private set => _Pens = value;
        }
        public Brush Brush
        {
            get => _Brush;
            private set => _Brush = value;
        }
        #endregion
    }
}

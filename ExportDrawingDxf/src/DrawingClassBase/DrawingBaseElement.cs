/*
 * Base for a single drawing element whose geometry is kept in PointElement and EntityElement, both
 * set only by subclasses. When the handler sees CheckVariable() pass, it calls DefinePoint to
 * recompute points. AddElement and AddHatch first store their layers or pattern and then call
 * Drawing or Hatch, so overrides can read them. The constructor does not call DefinePoint, and all
 * three hooks are empty here.
 */
using netDxf;
using netDxf.Entities;
using netDxf.Tables;
using System.ComponentModel;

namespace ExportDrawingDxf.DrawingClassBase
{
    public class DrawingBaseElement : ClassBase
    {
        #region Declaration Initial Variable
        private Point[] _PointElement;
        private EntityObject[] _EntityElement;
        private Layer _ElementLayer;
        private Layer _ElementLayerSub;
        private Layer _HatchLayer;
        private HatchPattern _HatchType;
        #endregion
        public DrawingBaseElement(DxfDocument DxfDrawing, Point BasePoint) : base(DxfDrawing, BasePoint)
        {

        }
        protected override void ClassBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CheckVariable()) DefinePoint();
        }
        /// <summary>
        /// ElementLayerSub defaults to null, so Drawing overrides must cope with a missing
        /// secondary layer. Each call replaces both stored layers.
        /// </summary>
        public void AddElement(Layer ElementLayer, Layer ElementLayerSub = null)
        {
            this.ElementLayer = ElementLayer;
            this.ElementLayerSub = ElementLayerSub;
            Drawing();
        }
        /// <summary>
        /// Stores the pattern and layer before calling Hatch; each call overwrites the values from
        /// the previous call.
        /// </summary>
        public void AddHatch(HatchPattern HatchType, Layer HatchLayer)
        {
            this.HatchLayer = HatchLayer;
            this.HatchType = HatchType;
            Hatch();
        }
        protected virtual void DefinePoint() { }
        protected virtual void Drawing() { }
        protected virtual void Hatch() { }
        #region Public Properties
        public Point[] PointElement
        {
            get => _PointElement;
            protected set => _PointElement = value;
        }
        public EntityObject[] EntityElement
        {
            get => _EntityElement;
            protected set => _EntityElement = value;
        }
        public Layer ElementLayer
        {
            get => _ElementLayer;
            private set => _ElementLayer = value;
        }
        public Layer ElementLayerSub
        {
            get => _ElementLayerSub;
            private set => _ElementLayerSub = value;
        }
        public Layer HatchLayer
        {
            get => _HatchLayer;
            private set => _HatchLayer = value;
        }
        public HatchPattern HatchType
        {
            get => _HatchType;
            private set => _HatchType = value;
        }
        #endregion
    }
}

/*
 * Provides two template base classes for the DXF export. DrawingBase holds a target document, a
 * base point and the shared setup: general data, layers, hatch and text style. Its constructor
 * gathers that setup and then calls InputMember. Export then runs Drawing, Dimension and Text in
 * that order, so overrides can use geometry placed by Drawing when they add dimensions and text.
 * DrawingBaseElement draws one element per AddElement call: it stores the base point and layers,
 * then runs DefinePoint before Drawing so the points exist when they are drawn. HatchElement
 * stores a pattern and layer before Hatch runs.
 */
using netDxf;
using netDxf.Entities;
using netDxf.Tables;

using FRB_BeamBending.Variables;

namespace FRB_BeamBending.ExportDrawing
{
    /// <summary>
    /// Subclasses fill the four empty virtual hooks; a subclass that overrides none of them adds
    /// nothing to the document on Export.
    /// </summary>
    public class DrawingBase
    {
        // Private property
        private DxfDocument _DxfDrawing;
        private Point _BasePoint;
        private VariableGeneral _Variable;
        private DrawingLayer _LayerDrawing;
        private DrawingHatch _HatchDrawing;
        /// <summary>
        /// Assigned from the static DrawingText.textStyle, so every drawing refers to one shared
        /// TextStyle object.
        /// </summary>
        private TextStyle _TextStyle;

        // Constructer method
        public DrawingBase(DxfDocument DxfDrawing, Point BasePoint)
        {
            // Input parameter
            this.DxfDrawing = DxfDrawing;
            this.BasePoint = BasePoint;

            // Load drawing setup
            Variable = VariableGeneral.GeneralData;
            // Setup is assigned before InputMember runs, because overrides read Variable and the
            // layer and hatch objects while building their members. A new DrawingLayer and
            // DrawingHatch are made for each drawing, so each instance has its own Layer and
            // pattern objects.
            LayerDrawing = new DrawingLayer();
            HatchDrawing = new DrawingHatch();
            // InputMember is called at the end of this constructor, so it runs before any subclass
            // constructor body; subclass field initializers have already run, but values set in a
            // subclass constructor body are not yet available to it.
            TextStyle = DrawingText.textStyle;

            // Drawing member
            InputMember();
        }

        // Public methods
        public void Export()
        {
            // Drawing member
            Drawing();

            // Dimension member
            Dimension();

            // Text member
            Text();
        }

        // Virtual methods
        protected virtual void InputMember()
        { }
        /// <summary>
        /// Called by Export before Dimension and Text; the cross-section drawings add the section
        /// here, and their Text overrides read its boundary points afterwards.
        /// </summary>
        protected virtual void Drawing()
        { }
        protected virtual void Dimension()
        { }
        protected virtual void Text()
        { }

        // Public property
        public DxfDocument DxfDrawing
        {
            get { return _DxfDrawing; }
            private set { _DxfDrawing = value; }
        }
        protected Point BasePoint
        {
            get { return _BasePoint; }
            private set { _BasePoint = value; }
        }
        /// <summary>
        /// Unlike the other properties this one has a public setter, but replacing it after
        /// construction does not affect members InputMember has already built from it.
        /// </summary>
        public VariableGeneral Variable
        {
            get { return _Variable; }
            set { _Variable = value; }
        }
        public DrawingLayer LayerDrawing
        {
            get { return _LayerDrawing; }
            private set { _LayerDrawing = value; }
        }
        public DrawingHatch HatchDrawing
        {
            get { return _HatchDrawing; }
            private set { _HatchDrawing = value; }
        }
        public TextStyle TextStyle
        {
            get { return _TextStyle; }

            private set { _TextStyle = value; }
        }
    }

    public class DrawingBaseElement
    {
        // Private properties
        private DxfDocument _DxfDrawing;
        private Point _BasePoint;
        private Point[] _PointElement;
        private Layer _ElementLayer;
        private Layer _ElementLayerSub;
        private Layer _HatchLayer;
        private HatchPattern _HatchType;

        // Constructer method
        public DrawingBaseElement(DxfDocument DxfDrawing)
        {
            // Input parameters
            this.DxfDrawing = DxfDrawing;
        }

        // Public methods
        public void AddElement(Point BasePoint, Layer ElementLayer, Layer ElementLayerSub = null)
        {
            // Input parameters
            this.BasePoint = BasePoint;
            // ElementLayerSub defaults to null when the caller passes only one layer.
            this.ElementLayer = ElementLayer;
            this.ElementLayerSub = ElementLayerSub;

            // Define points of element
            DefinePoint();

            // Drawing element
            Drawing();
        }
        /// <summary>
        /// The after-strengthening drawing calls this only after AddElement, so the element's
        /// points are defined before Hatch runs.
        /// </summary>
        public void HatchElement(HatchPattern HatchType, Layer HatchLayer)
        {
            // Input parameters
            this.HatchLayer = HatchLayer;
            this.HatchType = HatchType;

            // Drawing hatch
            Hatch();

        }

        // Virtual methods
        protected virtual void DefinePoint()
        { }
        protected virtual void Drawing()
        { }
        protected virtual void Hatch()
        { }

        // Public properties
        public DxfDocument DxfDrawing
        {
            get { return _DxfDrawing; }
            private set { _DxfDrawing = value; }
        }
        public Point BasePoint
        {
            get { return _BasePoint; }
            protected set { this._BasePoint = value; }
        }
        public Point[] PointElement
        {
            get { return _PointElement; }
            protected set { this._PointElement = value; }
        }
        public Layer ElementLayer
        {
            get { return _ElementLayer; }
            private set { this._ElementLayer = value; }
        }
        public Layer ElementLayerSub
        {
            get { return _ElementLayerSub; }
            private set { this._ElementLayerSub = value; }
        }
        public Layer HatchLayer
        {
            get { return _HatchLayer; }
            private set { this._HatchLayer = value; }
        }
        public HatchPattern HatchType
        {
            get { return _HatchType; }
            private set { this._HatchType = value; }
        }
    }
}

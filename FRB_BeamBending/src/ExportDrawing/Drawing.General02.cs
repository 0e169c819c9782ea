/*
 * Base for cross-section members drawn into a DXF document. The constructor prepares a layer set,
 * the shared text style, the dimension styles and the hatch pattern; the text style is assigned
 * first because the dimension styles are built with it. Subclasses override AddMember, AddDim and
 * AddText.
 */
using netDxf;
using netDxf.Entities;
using netDxf.Tables;

namespace FRB_BeamBending.ExportDrawing
{
    public class DrawingBaseMember
    {
        // Private properties
        
        DxfDocument _DxfDrawing;
        DrawingLayer _LayerDrawing;
        DrawingDimension _DimensionDrawing;
        TextStyle _TextStyle;
        DrawingHatch _HatchDrawing;

        // Constructer method
        public DrawingBaseMember(DxfDocument DxfDrawing)
        {
            // Input parameters

            this.DxfDrawing = DxfDrawing;

            // Layer
            LayerDrawing = new DrawingLayer();

            // Text style
            TextStyle = DrawingText.textStyle;

            // Dimension style
            DimensionDrawing = new DrawingDimension(TextStyle);

            // Hatch pattern
            HatchDrawing = new DrawingHatch();
        }

        // Virtual method
        protected virtual void AddElement()
        { }

        // Public methods
        public virtual void AddMember(Point BasePoint)
        {
            // The default ignores BasePoint and only calls the empty AddElement hook, so a member
            // that needs its position must override AddMember itself.
            AddElement();
        }
        public virtual void AddDim()
        { }
        public virtual void AddText()
        { }

        // Public property
        public DxfDocument DxfDrawing
        {
            get { return _DxfDrawing; }
            private set { _DxfDrawing = value; }
        }
        public DrawingLayer LayerDrawing
        {
            get { return _LayerDrawing; }
            private set { _LayerDrawing = value; }
        }
        public DrawingDimension DimensionDrawing
        {
            get { return _DimensionDrawing; }
            private set { _DimensionDrawing = value; }
        }
        public TextStyle TextStyle
        {
            get { return _TextStyle; }
            private set { _TextStyle = value; }
        }
        public DrawingHatch HatchDrawing
        {
            get { return _HatchDrawing; }
            private set { _HatchDrawing = value; }
        }
    }
}

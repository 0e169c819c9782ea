/*
 * Base for drawing members that build the same layer, text, dimension and hatch settings as
 * DrawingBase but have no Export method, so callers invoke AddMember, AddDim and AddText through
 * IDrawingFunction themselves. DefineMember runs only from the handler when CheckVariable()
 * passes, not from the constructor.
 */
using ExportDrawingDxf.DrawingProperties;
using netDxf;
using netDxf.Entities;
using netDxf.Tables;
using System.ComponentModel;

namespace ExportDrawingDxf.DrawingClassBase
{
    public class DrawingBaseMember : ClassBase, IDrawingFunction
    {
        private DrawingLayer _LayerDrawing;
        private DrawingDimension _DimensionDrawing;
        private TextStyle _TextStyle;
        private DrawingHatch _HatchDrawing;
        public DrawingBaseMember(DxfDocument DxfDrawing, Point BasePoint) : base(DxfDrawing, BasePoint)
        {
            LayerDrawing = new DrawingLayer();
            // TextStyle is assigned before the DrawingDimension that uses it. It is the static
            // instance shared with every other drawing.
            TextStyle = DrawingText.textStyle;
            DimensionDrawing = new DrawingDimension(TextStyle);
            HatchDrawing = new DrawingHatch();
        }
        protected override void ClassBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CheckVariable()) DefineMember();
        }
        protected virtual void DefineMember() { }
        public virtual void AddMember() { }
        public virtual void AddDim() { }
        public virtual void AddText() { }

        public DrawingLayer LayerDrawing
        {
            get => _LayerDrawing;
            private set => _LayerDrawing = value;
        }

        public DrawingDimension DimensionDrawing
        {
            get => _DimensionDrawing;
            private set => _DimensionDrawing = value;
        }

        public TextStyle TextStyle
        {
            get => _TextStyle;
            private set => _TextStyle = value;
        }

        public DrawingHatch HatchDrawing
        {
            get => _HatchDrawing;
            private set => _HatchDrawing = value;
        }
    }
}

/*
 * Base for drawings exported as a whole. The constructor builds the layer, hatch and dimension
 * settings and then calls DefineMember. The handler calls DefineMember again whenever
 * CheckVariable() passes. Export then calls AddMember, AddDim and AddText in that order; all four
 * hooks are empty here and are meant to be overridden.
 */
using ExportDrawingDxf.DrawingProperties;
using netDxf;
using netDxf.Entities;
using netDxf.Tables;
using System.ComponentModel;

namespace ExportDrawingDxf.DrawingClassBase
{
    public class DrawingBase : ClassBase, IDrawingFunction
    {
        private DrawingLayer _LayerDrawing;
        private DrawingHatch _HatchDrawing;
        private DrawingDimension _DimensionDrawing;
        private TextStyle _TextStyle;

        public DrawingBase(DxfDocument DxfDrawing, Point BasePoint) : base(DxfDrawing, BasePoint)
        {
            LayerDrawing = new DrawingLayer();
            HatchDrawing = new DrawingHatch();
            // TextStyle must be set before DrawingDimension is built, because both dimension
            // styles take it. It is the one static DrawingText.textStyle, shared by every
            // instance.
            TextStyle = DrawingText.textStyle;
            DimensionDrawing = new DrawingDimension(TextStyle);
            // This is a virtual call, so a subclass override runs here before that subclass's own
            // constructor body.
            DefineMember();
        }
        protected override void ClassBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CheckVariable()) DefineMember();
        }
        public void Export()
        {
            AddMember();
            AddDim();
            AddText();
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

        public DrawingHatch HatchDrawing { get => _HatchDrawing; private set => _HatchDrawing = value; }
        public TextStyle TextStyle { get => _TextStyle; private set => _TextStyle = value; }
        public DrawingDimension DimensionDrawing { get => _DimensionDrawing; private set => _DimensionDrawing = value; }
    }
}

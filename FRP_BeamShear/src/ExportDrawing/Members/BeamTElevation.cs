/*
 * Draws an elevation of a T-beam framing into a column, with a slab on top, into a DXF document.
 * DefineMember builds three boundary elements: the column at the base point, then the beam and
 * slab, both anchored at the column's PointElement[2]. AddMember puts them on their layers, AddDim
 * adds three vertical dimensions, and AddText adds a column label and leaders for the slab and
 * beam. Dimensions and texts read the boundaries' PointElement arrays, so they depend on
 * DefineMember having run first.
 */
using ExportDrawingDxf.DrawingClassBase;
using FRP_BeamShear.ExportDrawing.Elements;
using netDxf;
using netDxf.Entities;
using System.Collections.Generic;
using Point = netDxf.Entities.Point;

namespace FRP_BeamShear.ExportDrawing.Members
{
    public class BeamTElevation : DrawingBaseMember
    {
        double _b;
        double _h;
        double _hf;
        double _l;

        ColumnElevationBoundary _ColumnBoundary;
        public ColumnElevationBoundary ColumnBoundary { get { return _ColumnBoundary; } private set { _ColumnBoundary = value; } }

        BeamTElevationBoundary _BeamBoundary;
        public BeamTElevationBoundary BeamBoundary { get { return _BeamBoundary; } private set { _BeamBoundary = value; } }

        SlabElevationBoundary _SlabBoundary;
        public SlabElevationBoundary SlabBoundary { get { return _SlabBoundary; } private set { _SlabBoundary = value; } }

        public BeamTElevation(DxfDocument DxfDrawing, Point BasePoint) : base(DxfDrawing, BasePoint)
        {
        }

        protected override void DefineMember()
        {
            ColumnBoundary = new ColumnElevationBoundary(DxfDrawing, BasePoint) { h = h };
            // Beam and slab share one anchor point, so their outlines start from the same spot on
            // the column outline.
            BeamBoundary = new BeamTElevationBoundary(DxfDrawing, ColumnBoundary.PointElement[2]) { h = h, l = l };
            SlabBoundary = new SlabElevationBoundary(DxfDrawing, ColumnBoundary.PointElement[2]) { hf = hf, l = l };
        }

        public override void AddMember()
        {
            ColumnBoundary.AddElement(LayerDrawing.Boundary, LayerDrawing.BreakLine);
            BeamBoundary.AddElement(LayerDrawing.Boundary, LayerDrawing.BreakLine);
            // The slab passes null where the others pass the break-line layer.
            SlabBoundary.AddElement(LayerDrawing.Boundary, null);
        }

        public override void AddDim()
        {
            Dim_Height();
        }

        public override void AddText()
        {
            Text_NoteColumn();
            Text_NoteSlab();
            Text_NoteBeam();
        }

        protected override bool CheckVariable()
        {
            // The product is zero if any one of h, hf or l is zero, so all three must be nonzero.
            // b is not checked; it only feeds the beam note text.
            if (h * hf * l != 0)
                return true;
            else
                return false;
        }

        #region Properties

        /// <summary>
        /// Unlike the other properties, b raises no change notification.
        /// </summary>
        public double b
        {
            get { return _b; }
            set { _b = value; }
        }

        public double h
        {
            get { return _h; }
            set { _h = value; OnPropertyChanged("h"); }
        }

        public double hf
        {
            get { return _hf; }
            set { _hf = value; OnPropertyChanged("hf"); }
        }


        public double l
        {
            get { return _l; }
            set { _l = value; OnPropertyChanged("lf"); }
        }
        #endregion

        /// <summary>
        /// Adds three vertical dimensions (Rotation 90). The first, overall h, runs from beam point
        /// 3 to beam point 0. The second, hf, runs from beam point 3 to slab point 0, and the
        /// third, hw, from slab point 0 to beam point 0. The overall one sits at offset -0.18,
        /// outside the -0.09 chain of the two parts. In UserText, "&lt;&gt;" is replaced by the
        /// measured length, and the MText codes draw f and w as smaller stacked subscripts.
        /// </summary>
        void Dim_Height()
        {
            LinearDimension[] LDArray = new LinearDimension[3];
            LDArray[0] = new LinearDimension();
            LDArray[0].Offset = -1.8 / 10;
            LDArray[0].FirstReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(BeamBoundary.PointElement[3]);
            LDArray[0].SecondReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(BeamBoundary.PointElement[0]);
            LDArray[0].UserText = @"h = <>";

            LDArray[1] = new LinearDimension();
            LDArray[1].FirstReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(BeamBoundary.PointElement[3]);
            LDArray[1].SecondReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(SlabBoundary.PointElement[0]);
            LDArray[1].UserText = @"h{\A1\H0.7x;\S^ f;} = <>";
            LDArray[1].Offset = -0.9 / 10;

            LDArray[2] = new LinearDimension();
            LDArray[2].FirstReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(SlabBoundary.PointElement[0]);
            LDArray[2].SecondReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(BeamBoundary.PointElement[0]);
            LDArray[2].UserText = @"h{\A1\H0.7x;\S^ w;} = <>";
            LDArray[2].Offset = -0.9 / 10;

            // Shared layer, style and rotation are applied in one pass before each dimension is
            // added to the document.
            for (int i = 0; i <= LDArray.GetUpperBound(0); i++)
            {
                LDArray[i].Rotation = 90;
                LDArray[i].Layer = LayerDrawing.Dimension;
                LDArray[i].Style = DimensionDrawing.Dim100;
                DxfDrawing.AddEntity(LDArray[i]);
            }

        }

        void Text_NoteColumn()
        {
            Point P = ExportDrawingDxf.DrawingUtilities.Point3DOffsetFrom2Point(ColumnBoundary.PointElement[0], ColumnBoundary.PointElement[3], 0.5, 0.25);

            MText mt = new MText();
            mt.Value = "COLUMN";
            mt.AttachmentPoint = MTextAttachmentPoint.BottomCenter;
            mt.Position = P.Position;
            mt.Rotation = 0;
            mt.Style = TextStyle;
            mt.Layer = LayerDrawing.Legend;
            // The text height is in drawing units, fixed regardless of the beam size.
            mt.Height = 0.025;
            DxfDrawing.AddEntity(mt);
        }

        void Text_NoteSlab()
        {
            List<Vector2> vertexes = new List<Vector2>();
            Point[] pointArray = new Point[3];
            // The leader has three vertices. The first is taken from slab points 0 and 3, the
            // second rises at angle 90 by 0.15 + hf/2, and the third is a short 0.02 landing at
            // angle 0. For example, hf = 0.12 gives a rise of 0.21.
            pointArray[0] = ExportDrawingDxf.DrawingUtilities.Point3DOffsetFrom2Point(SlabBoundary.PointElement[0], SlabBoundary.PointElement[3], 0.5, -2.10 / 10);
            pointArray[1] = ExportDrawingDxf.DrawingUtilities.Point3DCopy(pointArray[0], 150 / 1000d + hf / 2, 90);
            pointArray[2] = ExportDrawingDxf.DrawingUtilities.Point3DCopy(pointArray[1], 2 / 100d, 0);
            for (int i = 0; i <= pointArray.GetUpperBound(0); i++)
                vertexes.Add(ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(pointArray[i]));

            // hf is multiplied by 1000 for a millimetre label, so 0.12 prints "SLAB - Thick. = 120
            // mm".
            string s = "SLAB - Thick. = " + hf * 1000 + " mm";
            Leader leader = new Leader(s, vertexes, DimensionDrawing.Dim100);
            leader.Annotation.Layer = LayerDrawing.Legend;
            leader.ShowArrowhead = true;
            leader.Layer = LayerDrawing.Legend;
            DxfDrawing.AddEntity(leader);
        }

        void Text_NoteBeam()
        {
            List<Vector2> vertexes = new List<Vector2>();
            Point[] pointArray = new Point[3];
            pointArray[0] = ExportDrawingDxf.DrawingUtilities.Point3DOffsetFrom2Point(SlabBoundary.PointElement[0], BeamBoundary.PointElement[0], 1 / 10d, -2.10 / 10);
            // The rise is 0.08 + hf + 0.1*(h - hf). For example, h = 0.6 and hf = 0.12 give 0.08 +
            // 0.12 + 0.048 = 0.248.
            pointArray[1] = ExportDrawingDxf.DrawingUtilities.Point3DCopy(pointArray[0], 80 / 1000d + (hf + (1 / 10d * (h - hf))), 90);
            pointArray[2] = ExportDrawingDxf.DrawingUtilities.Point3DCopy(pointArray[1], 2 / 100d, 0);
            for (int i = 0; i <= pointArray.GetUpperBound(0); i++)
                vertexes.Add(ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(pointArray[i]));

            // b = 0.3 and h = 0.6 print "BEAM - 300 x 600", with no unit text.
            string s = "BEAM - " + b*1000 + " x " + h *1000 ;
            Leader leader = new Leader(s, vertexes, DimensionDrawing.Dim100);
            leader.Annotation.Layer = LayerDrawing.Legend;
            leader.ShowArrowhead = true;
            leader.Layer = LayerDrawing.Legend;
            DxfDrawing.AddEntity(leader);
        }
    }
}

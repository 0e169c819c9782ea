/*
 * Assembles a T-beam cross-section drawing from a T outline element, a tension steel pattern
 * placed at the effective depth, dimension chains and a label for the steel area. DefineMember
 * builds both elements from the current h, b, hf and d. AddMember, AddDim and AddText all
 * dereference those elements, so DefineMember has to run first. The values are copied into the
 * elements when they are built, so later changes to h, b, hf or d reach the drawing only after
 * DefineMember runs again. The dimension methods read BoundaryBeam.PointElement, which must
 * already hold the element's points.
 */
using ExportDrawingDxf.DrawingClassBase;
using FRP_BeamShear.ExportDrawing.Elements;
using netDxf;
using netDxf.Entities;
using netDxf.Tables;
using static ExportDrawingDxf.DrawingUtilities;

namespace FRP_BeamShear.ExportDrawing.Members
{
    public class BeamTSection : DrawingBaseMember
    {
        private double _h;
        private double _b;
        private double _hf;
        private double _d;

        private BeamTSectionBoundary _BoundaryBeam;
        private TensionSteelPattern _SteelTension;



        public BeamTSection(DxfDocument DxfDrawing, Point BasePoint) : base(DxfDrawing, BasePoint)
        { }

        protected override void DefineMember()
        {
            // The boundary takes the member's base point as the bottom centre of the web, and
            // setting b on it also sets its beff.
            BoundaryBeam = new BeamTSectionBoundary(DxfDrawing, BasePoint)
            {
                h = h,
                b = b,
                hf = hf
            };
            // The steel point is the base point moved h - d at 90 degrees. For example, h = 0.6
            // and d = 0.55 put it 0.05 up.
            Point PointSteel = Point3DCopy(BasePoint, h - d, 90);
            SteelTension = new TensionSteelPattern(DxfDrawing, PointSteel)
            {
                b = b
            };
        }
        public override void AddMember()
        {
            BoundaryBeam.AddElement(LayerDrawing.Boundary, LayerDrawing.BreakLine);
            // The steel pattern gets no sub layer, and the null is cast to Layer so that the call
            // resolves to one overload.
            SteelTension.AddElement(LayerDrawing.Steel, (Layer)null);
            SteelTension.AddHatch(HatchPattern.Solid,LayerDrawing.Steel);
        }
        public override void AddDim()
        {
            Dim_Width();
            Dim_Height();
            Dim_d();
        }
        public override void AddText()
        {
            Point PointMText = Point3DOffsetFrom2Point(SteelTension.PointElement[1], SteelTension.PointElement[2], 0.5, 0.02);
            // The MText codes \A1, \H0.7x and \S^ st; render A with a subscript st at 0.7 of the
            // text height. The text is attached at its bottom centre to a point derived from the
            // steel pattern's points 1 and 2.
            MText mText = new MText
            {
                Value = @"A{\A1\H0.7x;\S^ st;}",
                AttachmentPoint = MTextAttachmentPoint.BottomCenter,
                Position = PointMText.Position,
                Style = TextStyle,
                Layer = LayerDrawing.Legend,
                Height = 0.025
            };
            DxfDrawing.AddEntity(mText);
        }

        protected override bool CheckVariable()
        {
            // A zero in any of the four values fails the check.
            if (h * b * hf * d != 0)
                return true;
            else
                return false;
        }

        #region Drawing for Elements
        #region 構件との長さ関連
        public double h
        {
            get { return _h; }
            set
            {
                _h = value;
                OnPropertyChanged("h");
            }
        }

        public double b
        {
            get { return _b; }
            set
            {
                _b = value;
                OnPropertyChanged("b");
            }
        }
        public double hf
        {
            get { return _hf; }
            set
            {
                _hf = value;
                OnPropertyChanged("hf");
            }
        }
        public double d
        {
            get { return _d; }
            set
            {
                _d = value;
                OnPropertyChanged("d");
            }
        }
        #endregion
        #region 構件の型(Boundary、Pattern)
        /// <summary>
        /// Only DefineMember replaces these elements, and the private setters keep outside code
        /// from swapping them.
        /// </summary>
        public BeamTSectionBoundary BoundaryBeam
        {
            get { return _BoundaryBeam; }
            private set { _BoundaryBeam = value; }
        }
        public TensionSteelPattern SteelTension
        {
            get { return _SteelTension; }
            private set { _SteelTension = value; }
        }
        #endregion
        #endregion

        #region Function
        private void Dim_Width()
        {
            // Three dimensions run along the flange top at one offset: the left overhang (points 0
            // to 1), the web width bw (1 to 2) and the right overhang (2 to 3). Each overhang
            // measures (beff - b)/2, which is 0.4 because beff = b + 0.8, and is labelled Bal. The
            // <> in UserText stands for the measured length.
            LinearDimension[] dim = new LinearDimension[3];
            dim[0] = new LinearDimension
            {
                Layer = LayerDrawing.Dimension,
                Style = DimensionDrawing.Dim100,
                Offset = 0.1,
                FirstReferencePoint = Point3DToVector2D(BoundaryBeam.PointElement[1]),
                SecondReferencePoint = Point3DToVector2D(BoundaryBeam.PointElement[2]),
                UserText = @"b{\A1\H0.7x;\S^ w;} = <>"
            };
            dim[1] = new LinearDimension
            {
                FirstReferencePoint = Point3DToVector2D(BoundaryBeam.PointElement[0]),
                SecondReferencePoint = Point3DToVector2D(BoundaryBeam.PointElement[1]),
                UserText = "Bal.",
                Layer = LayerDrawing.Dimension,
                Style = DimensionDrawing.Dim100,
                Offset = 0.1
            };
            dim[2] = new LinearDimension
            {
                FirstReferencePoint = Point3DToVector2D(BoundaryBeam.PointElement[2]),
                SecondReferencePoint = Point3DToVector2D(BoundaryBeam.PointElement[3]),
                UserText = "Bal.",
                Layer = LayerDrawing.Dimension,
                Style = DimensionDrawing.Dim100,
                Offset = 0.1
            };
            for (int i = 0; i <= dim.GetUpperBound(0); i++)
                DxfDrawing.AddEntity(dim[i]);
        }

        private void Dim_Height()
        {
            // These are vertical dimensions at the flange's left tip. The overall h sits at offset
            // 0.18, and an inner chain at 0.09 gives hf (point 0 down to point 9) and hw (point 9
            // down to the web-bottom level). With h = 0.6 and hf = 0.12 they read 0.6, 0.12 and
            // 0.48.
            LinearDimension[] Dim = new LinearDimension[3];
            Dim[0] = new LinearDimension
            {
                Layer = LayerDrawing.Dimension,
                Style = DimensionDrawing.Dim100,
                Rotation = 90,
                Offset = 0.18,
                //define line 1
                FirstReferencePoint = Point3DToVector2D(BoundaryBeam.PointElement[0]),
                SecondReferencePoint = Point3DToVector2D(Point3DCopy(BoundaryBeam.PointElement[0], -h, 90)),
                UserText = @"h = <>"
            };
            Dim[1] = new LinearDimension
            {
                //define line 2
                FirstReferencePoint = Point3DToVector2D(BoundaryBeam.PointElement[0]),
                SecondReferencePoint = Point3DToVector2D(BoundaryBeam.PointElement[9]),
                UserText = @"h{\A1\H0.7x;\S^ f;} = <>",
                Layer = LayerDrawing.Dimension,
                Style = DimensionDrawing.Dim100,
                Rotation = 90,
                Offset = 0.09
            };
            Dim[2] = new LinearDimension
            {
                //define line 3
                FirstReferencePoint = Point3DToVector2D(BoundaryBeam.PointElement[9]),
                SecondReferencePoint = Point3DToVector2D(Point3DCopy(BoundaryBeam.PointElement[0], -h, 90)),
                UserText = @"h{\A1\H0.7x;\S^ w;} = <>",
                Layer = LayerDrawing.Dimension,
                Style = DimensionDrawing.Dim100,
                Rotation = 90,
                Offset = 0.09
            };
            for (int i = 0; i <= Dim.GetUpperBound(0); i++)
                DxfDrawing.AddEntity(Dim[i]);
        }

        private void Dim_d()
        {
            // This vertical chain sits 0.03 to the left of the web's left face and starts at its
            // bottom corner, point 7. d1 covers the h - d up to the steel level, and dst covers
            // the rest up to the top edge at point 1, which is d. With h = 0.6 and d = 0.55 they
            // read 0.05 and 0.55.
            LinearDimension[] dim = new LinearDimension[2];
            dim[0] = new LinearDimension
            {
                //define line 1
                FirstReferencePoint = Point3DToVector2D(Point3DCopy(BoundaryBeam.PointElement[7], -0.03, 0)),
                SecondReferencePoint = Point3DToVector2D(Point3DCopy(Point3DCopy(BoundaryBeam.PointElement[7], h - d, 90)
                                                            , -0.03, 0)),
                UserText = @"d{\A1\H0.7x;\S^ 1;} = <>",
                Layer = LayerDrawing.Dimension,
                Style = DimensionDrawing.Dim100,
                Rotation = 90,
                Offset = 0.18
            };
            dim[1] = new LinearDimension
            {
                //define line 2
                FirstReferencePoint = Point3DToVector2D(Point3DCopy(Point3DCopy(BoundaryBeam.PointElement[7], h - d, 90)
                                                            , -0.03, 0)),
                SecondReferencePoint = Point3DToVector2D(Point3DCopy(BoundaryBeam.PointElement[1]
                                                            , -0.03, 0)),
                UserText = @"d{\A1\H0.7x;\S^ st;} = <>",
                Layer = LayerDrawing.Dimension,
                Style = DimensionDrawing.Dim100,
                Rotation = 90,
                Offset = 0.18
            };
            for (int i = 0; i <= dim.GetUpperBound(0); i++)
                DxfDrawing.AddEntity(dim[i]);
        }
        #endregion

    }
}

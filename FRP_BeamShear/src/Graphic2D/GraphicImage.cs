/*
 * Builds a 2D drawing of an FRP-strengthened T-beam: a fixed-size frame holding a cross-section
 * and an elevation. DefineMember reads the beam data from the global VariableGeneral.GeneralData
 * and sets the frame size and three anchor points. It then derives one scale from the beam's width
 * and height, and creates the frame, section and elevation in that order. AddMember later draws
 * whichever of these members exist, each as member, then dimensions, then text.
 */
using System.Windows;
using FRP_BeamShear.Graphic2D.Elements;
using FRP_BeamShear.Graphic2D.Members;
using FRP_BeamShear.Variables;
using Graphic2D;

namespace FRP_BeamShear.Graphic2D
{
    public class GraphicImage : GraphicBaseImage
    {
        private double DrawingHeight;

        private double DrawingWidth;

        private VariableBeam _BeamData;

        private DrawingFrame _DrawingFrame;

        private BeamTElevation _BeamElevation;

        private BeamTSection _BeamSection;

        /// <summary>
        /// Drawing units per unit of beam length, set by DefineScale and shared by the section and
        /// elevation.
        /// </summary>
        private double Scale;

        /// <summary>
        /// Anchor points: Po[0] is the reference point, Po[1] places the section and Po[2] the
        /// elevation.
        /// </summary>
        private Point[] Po;

        public GraphicImage()
        {
        }

        public VariableBeam BeamData
        {
            get
            {
                return _BeamData;
            }
            private set
            {
                _BeamData = value;
            }
        }

        public DrawingFrame DrawingFrame
        {
            get
            {
                return _DrawingFrame;
            }
            private set
            {
                _DrawingFrame = value;
            }
        }

        public BeamTSection BeamSection
        {
            get
            {
                return _BeamSection;
            }
            private set
            {
                _BeamSection = value;
            }
        }

        public BeamTElevation BeamElevation
        {
            get
            {
                return _BeamElevation;
            }
            private set
            {
                _BeamElevation = value;
            }
        }

        protected override void DefineMember()
        {
            BeamData = VariableGeneral.GeneralData.VariableBeam;

            DrawingWidth = 3.4;
            // Height is a fixed fraction of the width: 0.4534… × 3.4 ≈ 1.542, so Po[0] below lands
            // at about (1.7, 0.694).
            DrawingHeight = 0.45348837209302323 * DrawingWidth;

            Po = new Point[3];
            Po[0] = new Point(0.5 * DrawingWidth, 0.45 * DrawingHeight);
            // Po[1] and Po[2] come from Po[0] via GraphicUtilities.PointCopy with offsets -0.7 and
            // 0.75 as the first value and 0 as the second.
            Po[1] = GraphicUtilities.PointCopy(Po[0], -0.7, 0d);
            Po[2] = GraphicUtilities.PointCopy(Po[0], 0.75, 0d);

            // Scale must be set before the section and elevation are built, since both copy it.
            // The elevation also reads BeamSection, so the section must be defined first.
            DefineScale();

            DefineDrawingFrame();
            DefineBeamSection();
            DefineBeamElevation();
        }

        protected override void AddMember()
        {
            // Each member is drawn only if DefineMember created it; the elevation in particular
            // may be null.
            if (DrawingFrame != null)
                DrawingFrame.AddElement(Pens.PenBoundary, Brushes.BrushWhite);

            if (BeamSection != null)
            {
                BeamSection.AddMember();
                BeamSection.AddDim();
                BeamSection.AddText();
            }

            if (BeamElevation != null)
            {
                BeamElevation.AddMember();
                BeamElevation.AddDim();
                BeamElevation.AddText();
            }
        }

        private void DefineScale()
        {
            // The section is fitted to the frame by its governing dimension. A narrow beam (b/h
            // below 0.625) is scaled so h spans 0.8 units, and a wider one so b spans 0.5.
            // Example: b=0.3, h=0.6 gives a ratio of 0.5, so Scale = 0.8/0.6 ≈ 1.333; b=0.5, h=0.6
            // gives 0.833, so Scale = 0.5/0.5 = 1.
            if (BeamData.b / BeamData.h < 6.25 / 10)
                Scale = 0.8 / BeamData.h;
            else
                Scale = 0.5 / BeamData.b;
        }

        private void DefineDrawingFrame()
        {
            DrawingFrame = new DrawingFrame(DrawingContext, BasePoint)
            {
                Height = DrawingHeight,
                Width = DrawingWidth
            };
        }

        private void DefineBeamSection()
        {
            // The section receives raw beam dimensions together with Scale, unlike the elevation,
            // whose lengths are already multiplied by Scale. Its nf comes from nfl, and beff is
            // fixed at 1.
            BeamSection = new BeamTSection(DrawingContext, Po[1])
            {
                Scale = Scale,
                nf = BeamData.FRP.Parameter.nfl,
                beff = 1,
                h = BeamData.h,
                hf = BeamData.hf,
                b = BeamData.b,
                d = BeamData.d,

                CheckConfiguration = BeamData.FRP.Parameter.boFRPConfiguration,
                df = BeamData.FRP.Parameter.df,
                tf = BeamData.FRP.Parameter.tf,
                FRPConfiguration = BeamData.FRP.Parameter.FRPConfiguration
            };
        }

        private void DefineBeamElevation()
        {
            // The elevation is built only when the section has a boundary whose checkVariable is
            // true; otherwise BeamElevation keeps its previous value, which is null if it was
            // never set.
            if (BeamSection.BeamBoundary != null && BeamSection.BeamBoundary.checkVariable)
                BeamElevation = new BeamTElevation(DrawingContext, Po[2])
                {
                    Scale = Scale,
                    lf = 1.5,
                    h = BeamData.h * Scale,
                    hf = BeamData.hf * Scale,
                    df = BeamData.FRP.Parameter.df * Scale,
                    wf = BeamData.FRP.Parameter.wf * Scale,
                    alpha = BeamData.FRP.Parameter.Alpha,
                    sf = BeamData.FRP.Parameter.sf * Scale,
                    Dist0 = BeamData.FRP.Parameter.Dist0 * Scale,
                    FRPType = BeamData.FRP.Parameter.FRPTypeStrengthened,
                    nf = BeamData.FRP.Parameter.nf
                };
        }
    }
}

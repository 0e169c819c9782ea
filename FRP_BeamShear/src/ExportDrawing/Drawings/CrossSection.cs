/*
 * Draws the beam cross section before strengthening. DefineMember builds a BeamTSection from the
 * shared GeneralSolution beam data (h, b, hf, d), and AddMember and AddDim forward to it. AddText
 * adds the section's own text plus a title and a shear-strength note. The title and both note
 * blocks hang below the midpoint of section boundary points 6 and 7. Their growing negative
 * offsets stack them in order: title at -0.25, equation at -0.42, legend at -0.47.
 */
using netDxf;
using netDxf.Entities;
using ExportDrawingDxf.DrawingClassBase;
using FRP_BeamShear.Solutions;
using FRP_BeamShear.ExportDrawing.Members;
using ExportDrawingDxf;

namespace FRP_BeamShear.ExportDrawing.Drawings
{
    public class CrossSection : DrawingBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CrossSection(
            DxfDocument DxfDrawing,
            netDxf.Entities.Point BasePoint) : base(DxfDrawing, BasePoint)
        {
        }



        #region ENG: MEMBER // VIE: THÀNH PHẦN
        /****************** ENGLISH ******************/
        // This code added to correctly implement the public property.
        private GeneralSolution _Solution;
        public GeneralSolution Solution
        {
            get
            {
                return _Solution;
            }
            private set
            {
                _Solution = value;
            }
        }

        // This code added to correctly implement the public property.
        private BeamTSection _BeamSection;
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
        #endregion


        #region ENG: PROCESS // VIE: QUÁ TRÌNH
        /// <summary>
        /// The void occurs to specific each member in drawing
        /// </summary>
        protected override void DefineMember()
        {
            // Solution and BeamSection are assigned only here, so every Add method depends on this
            // having run.
            Solution        = GeneralSolution.Solution;
            /// DEFINE BEAM CROSS SECTION
            BeamSection     = new BeamTSection(DxfDrawing, BasePoint)
            {
                h           = Solution.Standard.DataBeam.h,
                b           = Solution.Standard.DataBeam.b,
                hf          = Solution.Standard.DataBeam.hf,
                d           = Solution.Standard.DataBeam.d
            };
        }

        public override void AddMember()
        {
            BeamSection.AddMember();
        }

        public override void AddDim()
        {
            BeamSection.AddDim();
        }

        public override void AddText()
        {
            BeamSection.AddText();
            // Passing the offsets in keeps the title (-0.25) and the note lines (-0.42, then 0.05
            // lower) from overlapping.
            Text_NameDrawing(-0.25);
            Text_Note(-0.42);
        }



        /****************** TEXT ******************/
        private void Text_NameDrawing(double offset = 0)
        {
            // The offset is applied by Point3DOffsetFrom2Point at ratio 0.5 between boundary
            // points 6 and 7; the default of 0 places the text at that midpoint itself.
            Point polyPoint = DrawingUtilities.Point3DOffsetFrom2Point(BeamSection.BoundaryBeam.PointElement[6],
                BeamSection.BoundaryBeam.PointElement[7], 0.5, offset);
            /// NAME OF DRAWING
            MText text              = new MText();
            text.Value              = @"SECTION OF BEAM IN SHEAR \P (Before Strengthening)";
            text.AttachmentPoint    = MTextAttachmentPoint.TopCenter;
            text.Position           = polyPoint.Position;
            text.Style              = TextStyle;

            text.Layer              = LayerDrawing.Text;
            text.Height             = 0.045;
            DxfDrawing.AddEntity(text);
        }

        private void Text_Note(double offset = 0)
        {
            Point[] polyPoint       = new Point[2];
            MText[] text            = new MText[2];
            string[] texti          = new string[2];

            /// VALUE OF V{\A1\H0.7x;\S^ o;}
            polyPoint[0]            = DrawingUtilities.Point3DOffsetFrom2Point(BeamSection.BoundaryBeam.PointElement[6],
                BeamSection.BoundaryBeam.PointElement[7], 0.5, offset);
            // Vo is printed with format "0", so 123.6 becomes 124. The brace groups are MText
            // formatting that prints the o, c and s as subscripts.
            texti[0]                = @"V{\A1\H0.7x;\S^ o;} = V{\A1\H0.7x;\S^ c;} + V{\A1\H0.7x;\S^ s;} = "
                + Solution.Standard.Case.Vo.ToString("0") + @" (kN)"; 
            
            /// Generation text
            text[0]                 = new MText();
            text[0].Value           = texti[0];
            text[0].AttachmentPoint = MTextAttachmentPoint.TopCenter;
            text[0].Position        = polyPoint[0].Position;
            text[0].Style           = TextStyle;
            /// Property text
            text[0].Layer           = LayerDrawing.Note;
            text[0].Height          = 0.025;
            DxfDrawing.AddEntity(text[0]);


            /// VALUE OF shear strength of beam
            polyPoint[1]            = DrawingUtilities.Point3DCopy(DrawingUtilities.Point3DOffsetFrom2Point(BeamSection.BoundaryBeam.PointElement[6],
                BeamSection.BoundaryBeam.PointElement[7], 0.5, offset - 0.05), -0.5, 0);
            // \P breaks the legend into three lines, one per shear term.
            texti[1]                = @"V{\A1\H0.7x;\S^ o;} : Existing shear strength without FRP.\P";
            texti[1]                += @"V{\A1\H0.7x;\S^ c;} : The nominal shear strength provided by concrete.\P";
            texti[1]                += @"V{\A1\H0.7x;\S^ s;} : The nominal shear strength provided by steel shear reinforcement.";
            
            /// Generation text
            text[1]                 = new MText();
            text[1].Value           = texti[1];
            text[1].AttachmentPoint = MTextAttachmentPoint.TopLeft;
            text[1].Position        = polyPoint[1].Position;
            text[1].Style           = TextStyle;
            /// Property text
            text[1].Layer           = LayerDrawing.Note;
            text[1].Height          = 0.025;
            DxfDrawing.AddEntity(text[1]);
        }
        #endregion
    }
}

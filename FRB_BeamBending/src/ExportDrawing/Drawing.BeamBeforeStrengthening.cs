/*
 * Draws the beam cross-section before strengthening: the section with its dimensions and its own
 * text, then a title, the existing moment Mo and a one-line note under it. The steps follow the
 * base Export order. The title position is read from the section's boundary points, so Text must
 * run after Drawing has added the section. Unlike the after-strengthening drawing, this one calls
 * the section's AddText and draws no FRP laminate.
 */
using netDxf;
using netDxf.Entities;
using FRB_BeamBending.Variables;
using FRB_BeamBending.Solutions;

namespace FRB_BeamBending.ExportDrawing
{
    public class DrawingBeamBeforeStrengthening : DrawingBase
    {
        // Private properties
        MemberBeamSection CrossSection;

        // Constructer method
        public DrawingBeamBeforeStrengthening(DxfDocument DxfDrawing, Point BasePoint):base(DxfDrawing, BasePoint)
        { }

        // Over-ride methods
        // Input
        protected override void InputMember()
        {
            // Beam section
            CrossSection = new MemberBeamSection(DxfDrawing)
            {
                // Input parameter
                b = Variable.BeamParameter.b,
                h = Variable.BeamParameter.h,
                beff = Variable.BeamParameter.beff,
                hf = Variable.BeamParameter.hf,
                CheckBeamT = Variable.BeamParameter.CheckBeamT,
                SteelBottom = Variable.BeamParameter.Steel.ParameterAs1,
                SteelTop = Variable.BeamParameter.Steel.ParameterAs2
            };
        }
        // Drawing
        protected override void Drawing()
        {
            // The section is added at this drawing's base point; Text later reads
            // BoundaryBeam.PointElement from it.
            CrossSection.AddMember(BasePoint);
        }
        // Dimension
        protected override void Dimension()
        {
            CrossSection.AddDim();
        }
        // Text
        protected override void Text()
        {
            // Cross-section
            CrossSection.AddText();

            // Beam section text
            Point BasePointText;
            // This uses the same placement as the after-strengthening title: midway between
            // boundary points 0 and 3, 0.25 on the negative-offset side. In DrawingTotal both
            // drawings use the same section data, so both titles sit at the same height.
            BasePointText = DrawingUtilities.Point3DOffsetFrom2Point(CrossSection.BoundaryBeam.PointElement[0],
                CrossSection.BoundaryBeam.PointElement[3], 0.5, -0.25);

            MText textTitle = new MText();
            if (Variable.BeamParameter.CheckBeamT)
                textTitle.Value = "T-BEAM SECTION " + @"\P" + " (Before Strengthening)";
            else
                textTitle.Value = "BEAM SECTION " + @"\P" + " (Before Strengthening)";
            textTitle.AttachmentPoint = MTextAttachmentPoint.TopCenter;
            textTitle.Position = BasePointText.Position;
            textTitle.Style = this.TextStyle;
            textTitle.Layer = LayerDrawing.Text;
            textTitle.Height = 0.045;
            DxfDrawing.AddEntity(textTitle);

            // Undamaged moment strength
            Point BasePointMo;
            // The moment line is 0.16 below the title, the same spacing as in the
            // after-strengthening drawing.
            BasePointMo = DrawingUtilities.Point3DCopy(BasePointText, -0.16, 90);

            // Mo comes from the load input rather than from a solution, and the "0" format rounds
            // it to a whole number.
            string strMoment = "M" + @"{\A1\H0.7x;\S^ o;}" + " = " + Variable.LoadParameter.Mo.ToString("0") + " (kNm)";
            
            MText textMomentMo = new MText();
            textMomentMo.Value = strMoment;
            textMomentMo.AttachmentPoint = MTextAttachmentPoint.TopCenter;
            textMomentMo.Position = BasePointMo.Position;
            textMomentMo.Style = TextStyle;
            textMomentMo.Layer = LayerDrawing.Note;
            textMomentMo.Height = 0.025;
            DxfDrawing.AddEntity(textMomentMo);

            // Note-legend of moment strengthening
            // Added note-legend
            Point BasePointNote;
            // The note is only 0.04 lower and centred, unlike the left-aligned two-line note of
            // the after-strengthening drawing.
            BasePointNote = DrawingUtilities.Point3DCopy(BasePointMo, -0.04, 90);

            string strNote = "M" + @"{\A1\H0.7x;\S^ o;}" + " : Existing moment strength without FRP.";
            MText textNote = new MText();
            textNote.Value = strNote;
            textNote.AttachmentPoint = MTextAttachmentPoint.TopCenter;
            textNote.Position = BasePointNote.Position;
            textNote.Style = TextStyle;
            textNote.Layer = LayerDrawing.Note;
            textNote.Height = 0.025;
            DxfDrawing.AddEntity(textNote);
        }
    }
}

/*
 * Draws the beam cross-section after strengthening, with an FRP laminate strip under it, a title,
 * an FRP material label, the required and design moments and a note that explains them.
 * InputMember builds the section and the laminate from the shared general data. Drawing places the
 * section first, because the laminate position and every text position derive from the section's
 * boundary points. Text then places its items in a chain, each position offset from the previous
 * one, and reads the moment values from the GeneralSolution captured at construction.
 */
using System;
using netDxf;
using netDxf.Entities;

using FRB_BeamBending.Variables;
using FRB_BeamBending.Solutions;
using FRB_BeamBending.ExportDrawing.ElementMember;


namespace FRB_BeamBending.ExportDrawing
{
    public class DrawingBeamAfterStrengthening : DrawingBase
    {
        // Private properies
        MemberBeamSection CrossSection;
        ElementFRPLaminate FRPLaminate;
        /// <summary>
        /// Field initializers run before the base constructor, so this is already set when the
        /// inherited constructor calls InputMember.
        /// </summary>
        GeneralSolution Solution = GeneralSolution.Solution;
        
        // Constructer method
        public DrawingBeamAfterStrengthening(DxfDocument DxfDrawing, Point BasePoint) : base(DxfDrawing, BasePoint)
        { }

        // Over-ride methods
        // Input member
        protected override void InputMember()
        {
            // Cross-section of beam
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

            // FRP laminate
            FRPLaminate = new ElementFRPLaminate(DxfDrawing)
            {
                // Input parameter
                tf = 0.015,
                wf = Variable.BeamParameter.FRP.Parameter.wf
            };
        }

        // Drawing
        protected override void Drawing()
        {
            // Cross-section of beam
            CrossSection.AddMember(BasePoint);

            // FRP laminate
            Point BasePointFRP = DrawingUtilities.Point3DOffsetFrom2Point(CrossSection.BoundaryBeam.PointElement[0],
                CrossSection.BoundaryBeam.PointElement[3], 0.5, -0.01);
            // The laminate's base point is halfway between boundary points 0 and 3, moved 0.01 on
            // the negative-offset side of Point3DOffsetFrom2Point, which is below a horizontal
            // edge. The laminate itself is drawn with the fixed thickness 0.015 set in
            // InputMember, not the FRP tf shown in the label.
            FRPLaminate.AddElement(BasePointFRP, LayerDrawing.FRPLaminate);
            // Hatching has to follow AddElement, since the laminate's points are only set when the
            // element is added.
            FRPLaminate.HatchElement(HatchDrawing.FRPLaminate, LayerDrawing.FRPLaminate);
        }
        // Dimension
        protected override void Dimension()
        {
            // Beam
            CrossSection.AddDim();
        }
        // Text
        protected override void Text()
        {
            // Beam section text
            Point BasePointText;
            // The title sits halfway between the same two boundary points, 0.25 on the
            // negative-offset side, with a top-centre attachment so it hangs below that point.
            BasePointText = DrawingUtilities.Point3DOffsetFrom2Point(CrossSection.BoundaryBeam.PointElement[0],
                CrossSection.BoundaryBeam.PointElement[3], 0.5, -0.25);
            
            // Title
            MText textTitle = new MText();
            // CheckBeamT picks the T-beam wording; \P in an MText value starts a new line.
            if (Variable.BeamParameter.CheckBeamT)
                textTitle.Value = "T-BEAM SECTION " + @"\P" + " (After Strengthening)";
            else
                textTitle.Value = "BEAM SECTION " + @"\P" + " (After Strengthening)";
            textTitle.AttachmentPoint = MTextAttachmentPoint.TopCenter;
            textTitle.Position = BasePointText.Position;
            textTitle.Style = this.TextStyle;
            textTitle.Layer = LayerDrawing.Text;
            textTitle.Height = 0.045;
            DxfDrawing.AddEntity(textTitle);

            // Material of FRP laminate
            Point BasePointMaterialFRP;
            // The FRP label is placed 0.05 from the laminate's own points 0 and 3, which exist
            // only after Drawing has run.
            BasePointMaterialFRP = DrawingUtilities.Point3DOffsetFrom2Point(FRPLaminate.PointElement[0],
                FRPLaminate.PointElement[3], 0.5, -0.05);

            string strMat;
            strMat = Variable.BeamParameter.FRP.Material.Type + @"\P";
            // The {\A1\H0.7x;\S^ f;} group is MText formatting: a stack with an empty top and f
            // below at 0.7 of the text height, which shows f as a subscript. The f0 format rounds
            // Af to a whole number.
            strMat += "A" + @"{\A1\H0.7x;\S^ f;}" + " = " +
                Variable.BeamParameter.FRP.Parameter.Af.ToString("f0") + @"(mm{\A1\H0.7x;\S2;})" + @"\P";
            strMat += @"(w{\A1\H0.7x;\S^ f;} x t{\A1\H0.7x;\S^ f;} = ";
            // wf is multiplied by 1000 while tf is printed unscaled, both with default number
            // formatting; for example, wf 0.05 and tf 1.2 give 50x1.2 before the closing bracket.
            strMat += Variable.BeamParameter.FRP.Parameter.wf * 1000 + "x" + Variable.BeamParameter.FRP.Parameter.tf + ")";

            MText textMatFRP = new MText();
            textMatFRP.Value = strMat;
            textMatFRP.AttachmentPoint = MTextAttachmentPoint.TopCenter;
            textMatFRP.Position = BasePointMaterialFRP.Position;
            textMatFRP.Style = TextStyle;
            textMatFRP.Layer = LayerDrawing.Legend;
            textMatFRP.Height = 0.025;
            DxfDrawing.AddEntity(textMatFRP);

            // Overall moment strengthening
            Point BasePointMrqMrd;
            // A length of -0.16 at 90 degrees moves the point 0.16 down, so the moment line sits
            // under the two-line title.
            BasePointMrqMrd = DrawingUtilities.Point3DCopy(BasePointText, -0.16, 90);

            string strMoment;
            // The "0" format rounds Mrq and Mrd to whole numbers.
            strMoment = "M" + @"{\A1\H0.7x;\S^ rq;}" + " = " + Solution.Standard.Case.Mrq.ToString("0") + " (kNm)" + " - ";
            strMoment += "M" + @"{\A1\H0.7x;\S^ rd;}" + " = " + Solution.Standard.Case.Mrd.ToString("0") + " (kNm)";

            MText textMomentGoesal = new MText();
            textMomentGoesal.Value = strMoment;
            textMomentGoesal.AttachmentPoint = MTextAttachmentPoint.TopCenter;
            textMomentGoesal.Position = BasePointMrqMrd.Position;
            textMomentGoesal.Style = TextStyle;
            textMomentGoesal.Layer = LayerDrawing.Note;
            textMomentGoesal.Height = 0.025;
            DxfDrawing.AddEntity(textMomentGoesal);

            // Note-legend of moment strengthening
            // Added note-legend
            Point BasePointNote;
            // The note is moved a further 0.05 down and 0.4 to the left; with a top-left
            // attachment it starts left of the centred moment line.
            BasePointNote = DrawingUtilities.Point3DCopy(
                DrawingUtilities.Point3DCopy(BasePointMrqMrd,-0.05, 90), -0.4, 0);

            string strNote = "M" + @"{\A1\H0.7x;\S^ rq;}" + " : Required design moment after strengthening." + @"\P";
            strNote += "M" + @"{\A1\H0.7x;\S^ rd;}" + " : Design bending moment capacity after strengthening.";

            MText textNote = new MText();
            textNote.Value = strNote;
            textNote.AttachmentPoint = MTextAttachmentPoint.TopLeft;
            textNote.Position = BasePointNote.Position;
            textNote.Style = TextStyle;
            textNote.Layer = LayerDrawing.Note;
            textNote.Height = 0.025;
            DxfDrawing.AddEntity(textNote);
        }
    }
}

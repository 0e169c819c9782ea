/*
 * Draws a beam cross section after FRP strengthening into a DXF document by extending
 * CrossSection. It builds an FRP laminate pattern from the solution's beam data, then adds its
 * outline and hatch, the FRP depth dimensions, and the title, legend and shear-check notes.
 * DefineMember must run before AddMember and AddDim, because both dereference FRPSection, which
 * stays null until DefineMember assigns it. Every text block is placed from BoundaryBeam points 6
 * and 7 of the base section, shifted by an offset that each text method receives.
 */
using System;

using netDxf;
using netDxf.Entities;
using netDxf.Tables;

using ExportDrawingDxf;

namespace FRP_BeamShear.ExportDrawing.Drawings
{
    class CrossSectionStrengthened : CrossSection
    {
        #region Field
        private Elements.FRPLaminateSectionPattern _FRPSection;
        #endregion //Field

        #region Constructor
        public CrossSectionStrengthened(DxfDocument DxfDrawing, Point BasePoint) : base(DxfDrawing, BasePoint) { }
        #endregion

        #region Method
        protected override void DefineMember()
        {
            base.DefineMember();

            // The laminate pattern gets the same h, b and d as the beam, so its points share the
            // concrete section's geometry. df comes from the FRP parameter dfv, and
            // CheckConfiguration comes from boFRPConfiguration.
            this.FRPSection = new Elements.FRPLaminateSectionPattern(this.DxfDrawing, this.BasePoint)
            {
                CheckConfiguration = this.Solution.Standard.DataBeam.FRP.Parameter.boFRPConfiguration,
                h = this.Solution.Standard.DataBeam.h,
                b = this.Solution.Standard.DataBeam.b,
                d = this.Solution.Standard.DataBeam.d,
                df = this.Solution.Standard.DataBeam.FRP.Parameter.dfv,
            };
        }

        public override void AddMember()
        {
            base.AddMember();

            // The outline goes on the FRP laminate layer. The cast fixes the null second argument
            // to the Layer parameter type.
            this.FRPSection.AddElement(this.LayerDrawing.FRPLaminate, (Layer)null);
            // The hatch is added after the outline and on the same layer.
            this.FRPSection.AddHatch(this.HatchDrawing.FRPLaminate, this.LayerDrawing.FRPLaminate);
        }

        public override void AddDim()
        {
            base.AddDim();
            Dim_df();
        }

        /// <summary>
        /// base.AddText is not called here. The beam's own text is added directly, and the three
        /// text methods below replace the base section's text.
        /// </summary>
        public override void AddText()
        {
            this.BeamSection.AddText();

            // All three blocks use the same reference built from points 6 and 7, so only these
            // offsets set their spacing: legend at -0.06, title at -0.25, and notes starting at
            // -0.42.
            Text_NameDrawing(-0.25);
            Text_Note(-0.42);
            Text_FRP(-0.06);
        }
        #endregion

        #region Propertry
        public Elements.FRPLaminateSectionPattern FRPSection
        {
            get
            {
                return _FRPSection;
            }
            protected set
            {
                _FRPSection = value;
            }
        }
        #endregion

        #region Dimension
        void Dim_df()
        {
            // t is the part of the height between d and h. For example, h = 0.60 and d = 0.55 give
            // t = 0.05.
            var t = this.FRPSection.h - this.FRPSection.d;
            var DimEntry = new LinearDimension[4];
            // This dimension runs from point 1 to a copy of it shifted by -df at 90 degrees, so it
            // measures df. Its offset of +0.09 places it on the opposite side from the three
            // dimensions on point 6, which use negative offsets. In the UserText, "<>" is replaced
            // by the measured length, and the \A1\H0.7x;\S^ codes write the suffix as a small
            // stacked subscript.
            DimEntry[0] = new LinearDimension()
            {
                FirstReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(ExportDrawingDxf.DrawingUtilities.Point3DCopy(this.FRPSection.PointElement[1], -this.FRPSection.df, 90)),
                SecondReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(this.FRPSection.PointElement[1]),
                UserText = @"d{\A1\H0.7x;\S^ fv;} = <>",
                Layer = this.LayerDrawing.Dimension,
                Style = this.DimensionDrawing.Dim100,
                Rotation = 90,
                Offset = 0.09,
            };

            // This one spans from -(df + t) to -df along point 6, so its length is t.
            DimEntry[1] = new LinearDimension()
            {
                FirstReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(ExportDrawingDxf.DrawingUtilities.Point3DCopy(this.FRPSection.PointElement[6], -(this.FRPSection.df + t), 90)),
                SecondReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(ExportDrawingDxf.DrawingUtilities.Point3DCopy(this.FRPSection.PointElement[6], -this.FRPSection.df, 90)),
                UserText = @"d{\A1\H0.7x;\S^ 1;} = <>",
                Layer = this.LayerDrawing.Dimension,
                Style = this.DimensionDrawing.Dim100,
                Rotation = 90,
                Offset = -0.09,
            };

            // This one spans from -df to point 6 itself, so its length is df and it continues the
            // chain from DimEntry[1] on the same -0.09 line.
            DimEntry[2] = new LinearDimension()
            {
                FirstReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(ExportDrawingDxf.DrawingUtilities.Point3DCopy(this.FRPSection.PointElement[6], -this.FRPSection.df, 90)),
                SecondReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(this.FRPSection.PointElement[6]),
                UserText = @"d{\A1\H0.7x;\S^ fv;} = <>",
                Layer = this.LayerDrawing.Dimension,
                Style = this.DimensionDrawing.Dim100,
                Rotation = 90,
                Offset = -0.09,
            };

            // This one spans from -(df + t) to point 6, giving the total df + t, which equals the
            // sum of DimEntry[1] and DimEntry[2]. With df = 0.50 and t = 0.05 it reads 0.55. The
            // offset of -0.18 places it outside the -0.09 chain.
            DimEntry[3] = new LinearDimension()
            {
                FirstReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(ExportDrawingDxf.DrawingUtilities.Point3DCopy(this.FRPSection.PointElement[6], -(this.FRPSection.df + t), 90)),
                SecondReferencePoint = ExportDrawingDxf.DrawingUtilities.Point3DToVector2D(this.FRPSection.PointElement[6]),
                UserText = @"d{\A1\H0.7x;\S^ f;} = <>",
                Layer = this.LayerDrawing.Dimension,
                Style = this.DimensionDrawing.Dim100,
                Rotation = 90,
                Offset = -0.18,
            };

            // GetUpperBound(0) is 3, so all four dimensions are added.
            for (int k = 0; k <= DimEntry.GetUpperBound(0); k++)
            {
                this.DxfDrawing.AddEntity(DimEntry[k]);
            }
        }
        #endregion

        #region Text
        private void Text_NameDrawing(double offset = 0)
        {
            var aPoint = ExportDrawingDxf.DrawingUtilities.Point3DOffsetFrom2Point(
                this.BeamSection.BoundaryBeam.PointElement[6],
                this.BeamSection.BoundaryBeam.PointElement[7], 0.5, offset);

            var DimEntry = new MText
            {
                Value = "SECTION OF BEAM IN SHEAR \\P (After Strengthening)",
                AttachmentPoint = MTextAttachmentPoint.TopCenter,
                Position = aPoint.Position,
                Style = this.TextStyle,
                Layer = this.LayerDrawing.Text,
                Height = 0.045,
            };
            this.DxfDrawing.AddEntity(DimEntry);
        }

        private void Text_FRP(double offset = 0)
        {
            var aPoint = ExportDrawingDxf.DrawingUtilities.Point3DOffsetFrom2Point(
                this.BeamSection.BoundaryBeam.PointElement[6],
                this.BeamSection.BoundaryBeam.PointElement[7], 0.5, offset);

            // The legend lines are separated by \P paragraph breaks. nf uses the format "00", so 3
            // strips print as "03".
            var str = this.Solution.Standard.DataBeam.FRP.Material.Type + @"\P";
            str += "Number of strips: " + this.Solution.Standard.DataBeam.FRP.Parameter.nf.ToString("00") + @"\P";
            str += this.Solution.Standard.DataBeam.FRP.Parameter.FRPConfiguration + " - ";
            str += "n x t{\\A1\\H0.7x;\\S^ f;} x w{\\A1\\H0.7x;\\S^ f;}= ";
            // wf is multiplied by 1000 before printing. For example, 0.05 prints as 50.
            str += this.Solution.Standard.DataBeam.FRP.Parameter.nfl + " x " + this.Solution.Standard.DataBeam.FRP.Parameter.tf + " x " + (this.Solution.Standard.DataBeam.FRP.Parameter.wf * 1000) + @"\P";
            str += this.Solution.Standard.DataBeam.FRP.Parameter.FRPTypeStrengthened;
            // The spacing term is appended only when boFRPTypeStrengthened is true. sf * 1000 is
            // printed with no decimals, so 0.2 prints as "200".
            if (this.Solution.Standard.DataBeam.FRP.Parameter.boFRPTypeStrengthened) str += " - s{\\A1\\H0.7x;\\S^ f;} = " + (this.Solution.Standard.DataBeam.FRP.Parameter.sf * 1000).ToString("f0");


            var DimEntry = new MText
            {
                Value = str,
                AttachmentPoint = MTextAttachmentPoint.TopCenter,
                Position = aPoint.Position,
                Style = this.TextStyle,
                Layer = this.LayerDrawing.Legend,
                Height = 0.025,
            };
            this.DxfDrawing.AddEntity(DimEntry);
        }

        private void Text_Note(double offset = 0)
        {
            var aPoint = new netDxf.Entities.Point[3];
            var DimEntry = new MText[3];
            var aText = new string[3];

            // Vo, Vf, Vrd and Vrq are read once and used for both the sum line and the comparison
            // line.
            var Vo = this.Solution.Standard.Case.Vo;
            var Vrq = this.Solution.Standard.Case.Vrq;
            var Vrd = this.Solution.Standard.Case.Vrd;
            var Vf = this.Solution.Standard.Case.Vf;

            aPoint[0] = ExportDrawingDxf.DrawingUtilities.Point3DOffsetFrom2Point(
                this.BeamSection.BoundaryBeam.PointElement[6],
                this.BeamSection.BoundaryBeam.PointElement[7], 0.5, offset);
            // Each value is rounded on its own with "0".
            aText[0] = @"V{\A1\H0.7x;\S^ rd;} = V{\A1\H0.7x;\S^ o;} + V{\A1\H0.7x;\S^ f;} = " + Vo.ToString("0") + " + " + Vf.ToString("0") + " = " + Vrd.ToString("0") + " (kN)";

            aPoint[1] = ExportDrawingDxf.DrawingUtilities.Point3DOffsetFrom2Point(
                this.BeamSection.BoundaryBeam.PointElement[6],
                this.BeamSection.BoundaryBeam.PointElement[7], 0.5, offset - 0.05);
            // The comparison uses the unrounded values, and the text uses rounded ones. So Vrd =
            // 250.4 and Vrq = 250 print as "250 (kN) > ... 250 (kN)". The equal branch is taken
            // only on exact double equality.
            if (Vrd > Vrq) aText[1] = @"V{\A1\H0.7x;\S^ rd;} = " + Vrd.ToString("0") + " (kN) > V{\\A1\\H0.7x;\\S^ rq;} = " + Vrq.ToString("0") + " (kN)";
            else if (Vrd == Vrq) aText[1] = @"V{\A1\H0.7x;\S^ rd;} = V{\A1\H0.7x;\S^ rq;} = " + Vrq.ToString("0") + " (kN)";
            else aText[1] = @"V{\A1\H0.7x;\S^ rd;} = " + Vrd.ToString("0") + " (kN) < V{\\A1\\H0.7x;\\S^ rq;} = " + Vrq.ToString("0") + " (kN)";

            // The symbol legend sits 0.1 below the first note line and is shifted -0.4 at 0
            // degrees. Together with the TopLeft attachment set in the loop, this gives the block
            // a left-aligned start instead of a centred one.
            aPoint[2] = ExportDrawingDxf.DrawingUtilities.Point3DCopy(ExportDrawingDxf.DrawingUtilities.Point3DOffsetFrom2Point(
                this.BeamSection.BoundaryBeam.PointElement[6],
                this.BeamSection.BoundaryBeam.PointElement[7], 0.5, offset - 0.1), -0.4, 0);
            aText[2] = @"V{\A1\H0.7x;\S^ o;} : Existing shear strength without FRP." + @"\P";
            aText[2] += @"V{\A1\H0.7x;\S^ f;} : The shear contribution of the FRP shear reinforcement." + @"\P";
            aText[2] += @"V{\A1\H0.7x;\S^ rd;} : Designed shear strength of the strengthened section." + @"\P";
            aText[2] += @"V{\A1\H0.7x;\S^ rq;} : Required shear strength after strengthening.";

            for (int k = 0; k <= DimEntry.GetUpperBound(0); k++)
            {
                DimEntry[k] = new MText
                {
                    Value = aText[k],
                    AttachmentPoint = MTextAttachmentPoint.TopCenter,
                    Position = aPoint[k].Position,
                    Style = this.TextStyle,
                    Layer = this.LayerDrawing.Note,
                    Height = 0.025,
                };

                // Only the third block changes its attachment point after creation. The first two
                // stay TopCenter, like the other text in the drawing.
                if (k == 2) DimEntry[k].AttachmentPoint = MTextAttachmentPoint.TopLeft;

                this.DxfDrawing.AddEntity(DimEntry[k]);
            }
        }
        #endregion //Text
    }
}

/*
 * Draws one beam cross-section into a netDxf document. The outline is rectangular or T-shaped
 * depending on CheckBeamT, and bottom and top bar rows are placed inside it, followed by
 * dimensions and steel-area labels. AddElement reads the size properties and the two
 * ParameterSteel objects. It builds the outline object and one bar array per row, plus a text such
 * as "4Ø20 + 2Ø16". AddMember then places the outline and the bars, and AddDim and AddText hang
 * dimensions and labels on the outline's corner points, so they need the outline already placed.
 * Section sizes are in metres; steel values are in millimetres and divided by 1000 where used.
 */
using System;
using System.Collections.Generic;

using netDxf;
using netDxf.Entities;
using netDxf.Tables;

namespace FRB_BeamBending.ExportDrawing
{
    /// <summary>
    /// Cross-section drawing of one beam: outline, bottom and top bar rows, dimensions and steel
    /// area labels.
    /// </summary>
    public class MemberBeamSection : DrawingBaseMember
    {
        #region Private field

        // member
        private List<ElementSteelBarSection[]> SteelBarBottom; // multi row for count the space
        /// <summary>
        /// Same layout as the bottom list: one list entry per bar row, and the array length is that
        /// row's bar count. It is null when the top steel area is not positive.
        /// </summary>
        private List<ElementSteelBarSection[]> SteelBarTop;

        /// <summary>
        /// Bar description printed as the second line of the area label, for example "4Ø20 + 2Ø16".
        /// It stays null when no bars were set up.
        /// </summary>
        private string strSteelBottom;
        private string strSteelTop;

        #endregion


        /// <summary>
        /// Only hands the document to the base class. The sizes, CheckBeamT and both steel objects
        /// must be set by the caller before the element is built.
        /// </summary>
        public MemberBeamSection(DxfDocument DxfDrawing) : base(DxfDrawing)
        {

        }

        #region Method

        /// <summary>
        /// All dimensions and bar setups must be assigned before this runs, because they are copied
        /// into the boundary element here.
        /// </summary>
        protected override void AddElement()
        {
            // CheckBeamT picks the outline type. The T outline also receives the flange width beff
            // and flange thickness hf, which the rectangular one ignores.
            if (CheckBeamT == false)
            {
                BoundaryBeam = new ElementBoundaryBeam(DxfDrawing)
                {
                    b = b,
                    h = h
                };
            }
            else if (CheckBeamT)
            {
                BoundaryBeam = new ElementBoundaryBeamT(DxfDrawing)
                {
                    b = b,
                    h = h,
                    beff = beff,
                    hf = hf
                };
            }
            // The out parameters fill the label texts in the same pass that builds the bar arrays.
            SteelBarBottom = SetUpSteelBar(SteelBottom, out strSteelBottom);
            SteelBarTop = SetUpSteelBar(SteelTop, out strSteelTop);
        }

        /// <summary>
        /// Order matters: base setup first, then the outline at BasePoint, then the bottom rows
        /// (placed upward, true) and the top rows (placed downward, false).
        /// </summary>
        public override void AddMember(netDxf.Entities.Point BasePoint)
        {
            base.AddMember(BasePoint);

            // The outline must be placed first, since bar positions are measured from its corner
            // points.
            BoundaryBeam.AddElement(BasePoint, LayerDrawing.Boundary, LayerDrawing.BreakLine);
            DisposeSteelBar(SteelBarBottom, SteelBottom, LayerDrawing.Steel, true);
            DisposeSteelBar(SteelBarTop, SteelTop, LayerDrawing.Steel, false);
        }

        /// <summary>
        /// Every reference point comes from BoundaryBeam.PointElement. The code uses [0] as the
        /// bottom-left, [1] as the top-left, [2] as the top-right and [3] as the bottom-right
        /// corner, so AddMember must have placed the outline first.
        /// </summary>
        public override void AddDim()
        {
            LinearDimension LindimT1 = new LinearDimension();
            LindimT1.FirstReferencePoint = DrawingUtilities.Point3DToVector2D(BoundaryBeam.PointElement[0]);
            // Dimension values are in metres, so the mm depth d is divided by 1000 and offset
            // upward from the bottom-left corner.
            LindimT1.SecondReferencePoint =
                DrawingUtilities.Point3DToVector2D(DrawingUtilities.Point3DCopy(BoundaryBeam.PointElement[0], SteelBottom.d / 1000, 90));
            // MText codes: \A1 aligns, \H0.7x shrinks the height and \S^ sets the subscript. The
            // <> is replaced by the measured length.
            LindimT1.UserText = @"d{\A1\H0.7x;\S^ 1;} = <>";
            LindimT1.Layer = LayerDrawing.Dimension;
            LindimT1.Style = DimensionDrawing.Dim100;
            LindimT1.Rotation = 90;
            LindimT1.Offset = 0.09;
            DxfDrawing.AddEntity(LindimT1);

            LinearDimension LindimT2 = new LinearDimension();
            LindimT2.FirstReferencePoint =
                DrawingUtilities.Point3DToVector2D(DrawingUtilities.Point3DCopy(BoundaryBeam.PointElement[0], SteelBottom.d / 1000, 90));
            // This continues from the end of the first dimension up to the top-left corner, so the
            // two form one chain along the left edge. Example: d = 60 mm gives a lower part of
            // 0.06 m and an upper part of h minus 0.06.
            LindimT2.SecondReferencePoint = DrawingUtilities.Point3DToVector2D(BoundaryBeam.PointElement[1]);
            LindimT2.UserText = @"d{\A1\H0.7x;\S^ st;} = <>";
            LindimT2.Layer = LayerDrawing.Dimension;
            LindimT2.Style = DimensionDrawing.Dim100;
            LindimT2.Rotation = 90;
            LindimT2.Offset = 0.09;
            DxfDrawing.AddEntity(LindimT2);

            // Top steel dimensions and label appear only when some top steel area exists.
            if (SteelTop.As > 0)
            {
                // The right-edge chain uses the top steel's ds instead of d, measured up from the
                // bottom-right corner, and is drawn only when top area exists.
                LinearDimension LindimC1 = new LinearDimension();
                LindimC1.FirstReferencePoint = DrawingUtilities.Point3DToVector2D(BoundaryBeam.PointElement[3]);
                LindimC1.SecondReferencePoint =
                    DrawingUtilities.Point3DToVector2D(DrawingUtilities.Point3DCopy(BoundaryBeam.PointElement[3], SteelTop.ds / 1000, 90));
                LindimC1.UserText = @"d{\A1\H0.7x;\S^ 2;} = <>";
                LindimC1.Layer = LayerDrawing.Dimension;
                LindimC1.Style = DimensionDrawing.Dim100;
                LindimC1.Rotation = 90;
                // A negative offset puts these dimensions on the right side, apart from the bottom
                // ones on the left.
                LindimC1.Offset = -0.09;
                DxfDrawing.AddEntity(LindimC1);

                LinearDimension LindimC2 = new LinearDimension();
                LindimC2.FirstReferencePoint =
                    DrawingUtilities.Point3DToVector2D(DrawingUtilities.Point3DCopy(BoundaryBeam.PointElement[3], SteelTop.ds / 1000, 90));
                // This ends at the top-right corner, so both right-edge parts together span the
                // full edge height.
                LindimC2.SecondReferencePoint = DrawingUtilities.Point3DToVector2D(BoundaryBeam.PointElement[2]);
                LindimC2.UserText = @"d{\A1\H0.7x;\S^ sc;} = <>";
                LindimC2.Layer = LayerDrawing.Dimension;
                LindimC2.Style = DimensionDrawing.Dim100;
                LindimC2.Rotation = 90;
                LindimC2.Offset = -0.09;
                DxfDrawing.AddEntity(LindimC2);
            }

            // size section
            LinearDimension LindimB = new LinearDimension();
            LindimB.Layer = LayerDrawing.Dimension;
            LindimB.Style = DimensionDrawing.Dim100;
            LindimB.Offset = 0.1;

            LinearDimension LindimH = new LinearDimension();
            LindimH.Layer = LayerDrawing.Dimension;
            LindimH.Style = DimensionDrawing.Dim100;
            LindimH.Rotation = 90;
            // An offset of 0.18 keeps the overall height clear of the d chain at 0.09 on the same
            // side.
            LindimH.Offset = 0.18;

            if (CheckBeamT == false)
            {
                LindimB.FirstReferencePoint = DrawingUtilities.Point3DToVector2D(BoundaryBeam.PointElement[1]);
                LindimB.SecondReferencePoint = DrawingUtilities.Point3DToVector2D(BoundaryBeam.PointElement[2]);
                LindimB.UserText = "b = <>";

                LindimH.FirstReferencePoint = DrawingUtilities.Point3DToVector2D(BoundaryBeam.PointElement[0]);
                LindimH.SecondReferencePoint = DrawingUtilities.Point3DToVector2D(BoundaryBeam.PointElement[1]);
                LindimH.UserText = @"h = <>";
            }
            else if (CheckBeamT)
            {
                // For the T shape the same corners [1] to [2] are labelled b_w, the web width,
                // while the flange gets its own dimensions below.
                LindimB.FirstReferencePoint = DrawingUtilities.Point3DToVector2D(BoundaryBeam.PointElement[1]);
                LindimB.SecondReferencePoint = DrawingUtilities.Point3DToVector2D(BoundaryBeam.PointElement[2]);
                LindimB.UserText = @"b{\A1\H0.7x;\S^ w;} = <>";

                // For a T-beam the overall height runs from the flange top down h to the web
                // bottom level.
                LindimH.FirstReferencePoint = DrawingUtilities.Point3DToVector2D((BoundaryBeam as ElementBoundaryBeamT).PointElemnetSub[0]);
                // Point3DCopy with a positive distance at 90 degrees moves up, as with d above, so
                // -h moves down. Example: a flange top at y = 0.50 with h = 0.60 gives y = -0.10.
                // The cast relies on BoundaryBeam having been built as ElementBoundaryBeamT, which
                // only holds if CheckBeamT has not changed since AddElement.
                LindimH.SecondReferencePoint = DrawingUtilities.Point3DToVector2D
                    (DrawingUtilities.Point3DCopy((BoundaryBeam as ElementBoundaryBeamT).PointElemnetSub[0], -h, 90));
                LindimH.UserText = "h = <>";


                // "Bal." marks the flange overhang on each side of the web.
                LinearDimension LindimBb = new LinearDimension();

                // Sub-points [0] to [1] and [2] to [3] are used as the left and right overhangs,
                // [0] to [3] as the full flange width, and [0] to [9] as the flange thickness.
                LindimBb.FirstReferencePoint = DrawingUtilities.Point3DToVector2D((BoundaryBeam as ElementBoundaryBeamT).PointElemnetSub[0]);
                LindimBb.SecondReferencePoint = DrawingUtilities.Point3DToVector2D((BoundaryBeam as ElementBoundaryBeamT).PointElemnetSub[1]);
                LindimBb.UserText = "Bal.";
                LindimBb.Layer = LayerDrawing.Dimension;
                LindimBb.Style = DimensionDrawing.Dim100;
                LindimBb.Offset = 0.1;
                DxfDrawing.AddEntity(LindimBb);

                LinearDimension LindimBb2 = new LinearDimension();

                LindimBb2.FirstReferencePoint =
                    DrawingUtilities.Point3DToVector2D((BoundaryBeam as ElementBoundaryBeamT).PointElemnetSub[2]);
                LindimBb2.SecondReferencePoint =
                    DrawingUtilities.Point3DToVector2D((BoundaryBeam as ElementBoundaryBeamT).PointElemnetSub[3]);
                LindimBb2.UserText = "Bal.";
                LindimBb2.Layer = LayerDrawing.Dimension;
                LindimBb2.Style = DimensionDrawing.Dim100;
                LindimBb2.Offset = 0.1;
                DxfDrawing.AddEntity(LindimBb2);


                LinearDimension LindimBeff = new LinearDimension();

                LindimBeff.FirstReferencePoint = DrawingUtilities.Point3DToVector2D((BoundaryBeam as ElementBoundaryBeamT).PointElemnetSub[0]);
                LindimBeff.SecondReferencePoint =
                    DrawingUtilities.Point3DToVector2D((BoundaryBeam as ElementBoundaryBeamT).PointElemnetSub[3]);
                LindimBeff.UserText = @"b{\A1\H0.7x;\S^ eff;} = <>";
                LindimBeff.Layer = LayerDrawing.Dimension;
                LindimBeff.Style = DimensionDrawing.Dim100;
                // An offset of 0.2 sets the effective-width dimension beyond the two overhang
                // dimensions at 0.1.
                LindimBeff.Offset = 0.2;
                DxfDrawing.AddEntity(LindimBeff);

                LinearDimension LindimHf = new LinearDimension();
                LindimHf.FirstReferencePoint =
                    DrawingUtilities.Point3DToVector2D((BoundaryBeam as ElementBoundaryBeamT).PointElemnetSub[0]);
                LindimHf.SecondReferencePoint =
                    DrawingUtilities.Point3DToVector2D((BoundaryBeam as ElementBoundaryBeamT).PointElemnetSub[9]);
                LindimHf.UserText = @"h{\A1\H0.7x;\S^ f;} = <>";
                LindimHf.Layer = LayerDrawing.Dimension;
                LindimHf.Style = DimensionDrawing.Dim100;
                LindimHf.Rotation = 90;
                LindimHf.Offset = 0.09;
                DxfDrawing.AddEntity(LindimHf);

                // The web height continues from sub-point [9] down to the same level as the
                // overall height, so hf plus hw chains to h.
                LinearDimension LindimHw = new LinearDimension();
                LindimHw.FirstReferencePoint =
                    DrawingUtilities.Point3DToVector2D((BoundaryBeam as ElementBoundaryBeamT).PointElemnetSub[9]);
                LindimHw.SecondReferencePoint = DrawingUtilities.Point3DToVector2D
                    (DrawingUtilities.Point3DCopy((BoundaryBeam as ElementBoundaryBeamT).PointElemnetSub[0], -h, 90));
                LindimHw.UserText = @"h{\A1\H0.7x;\S^ w;} = <>";
                LindimHw.Layer = LayerDrawing.Dimension;
                LindimHw.Style = DimensionDrawing.Dim100;
                LindimHw.Rotation = 90;
                LindimHw.Offset = 0.09;
                DxfDrawing.AddEntity(LindimHw);
            }
            // Added after the branch so that both outline types get width and height dimensions.
            DxfDrawing.AddEntity(LindimB);
            DxfDrawing.AddEntity(LindimH);

        }

        /// <summary>
        /// The bottom label is always drawn. The top label is drawn only when top steel area is
        /// positive, matching the dimension rule in AddDim.
        /// </summary>
        public override void AddText()
        {
            // beam bottom
            netDxf.Entities.Point PointTb =
                DrawingUtilities.Point3DOffsetFrom2Point(BoundaryBeam.PointElement[0], BoundaryBeam.PointElement[3], 0.5, -0.065);
            MText MTextTb = new MText();
            // "f0" rounds the area to a whole number, so 942.48 prints as 942. \P starts a new
            // MText line for the bar text, and a null text adds nothing when concatenated.
            MTextTb.Value = "A{\\A1\\H0.7x;\\S^ st;} = " + SteelBottom.As.ToString("f0") + " (mm{\\A1\\H0.7x;\\S2;})"
                + "\\P" + strSteelBottom;
            // TopCenter makes the text hang down from a point placed with ratio 0.5 and offset
            // -0.065 against the bottom edge.
            MTextTb.AttachmentPoint = MTextAttachmentPoint.TopCenter;
            MTextTb.Position = PointTb.Position;
            MTextTb.Style = TextStyle;
            MTextTb.Layer = LayerDrawing.Legend;
            MTextTb.Height = 0.025;
            DxfDrawing.AddEntity(MTextTb);


            // beam top
            if (SteelTop.As > 0)
            {
                // This uses the top edge [1] to [2] with a positive offset of 0.05 and a
                // MiddleCenter attachment.
                netDxf.Entities.Point PointTc =
                    DrawingUtilities.Point3DOffsetFrom2Point(BoundaryBeam.PointElement[1], BoundaryBeam.PointElement[2], 0.5, 0.05);
                MText MTextTc = new MText();
                MTextTc.Value = "A{\\A1\\H0.7x;\\S^ sc;} = " + SteelTop.As.ToString("f0") + " (mm{\\A1\\H0.7x;\\S2;})"
                            + "\\P" + strSteelTop;
                MTextTc.AttachmentPoint = MTextAttachmentPoint.MiddleCenter;
                MTextTc.Position = PointTc.Position;
                MTextTc.Style = TextStyle;
                MTextTc.Layer = LayerDrawing.Legend;
                MTextTc.Height = 0.025;
                DxfDrawing.AddEntity(MTextTc);
            }
        }

        /// <summary>
        /// Builds one bar array per row from up to four row groups and a text such as "4Ø20 +
        /// 2Ø16". Returns null with a null text when As is not positive.
        /// </summary>
        private List<ElementSteelBarSection[]> SetUpSteelBar(FRB_BeamBending.Variables.ParameterSteel Steel, out string str)
        {
            // Both outputs start null, so a section with no positive As returns null for the list
            // and null for the text.
            str = null;
            List<ElementSteelBarSection[]> SteelBar = null;
             
 
            if (Steel.As > 0)
            {
                SteelBar = new List<ElementSteelBarSection[]>();
                // Three rows of four slots: areas, counts and diameters, one column per bar group.
                // Because the values are boxed as objects, the (double) and (int) casts below only
                // succeed if each stored value has exactly that type; otherwise unboxing throws
                // InvalidCastException.
                List<Object[]> ValSteel = new List<Object[]>() { new Object[4], new Object[4], new Object[4] };

                ValSteel[0][0] = Steel.As1;
                ValSteel[1][0] = Steel.n1;
                ValSteel[2][0] = Steel.Dia1;

                ValSteel[0][1] = Steel.As2;
                ValSteel[1][1] = Steel.n2;
                ValSteel[2][1] = Steel.Dia2;

                ValSteel[0][2] = Steel.As3;
                ValSteel[1][2] = Steel.n3;
                ValSteel[2][2] = Steel.Dia3;

                ValSteel[0][3] = Steel.As4;
                ValSteel[1][3] = Steel.n4;
                ValSteel[2][3] = Steel.Dia4;

                // create steel bar
                for (int i = 0; i < ValSteel[0].Length; i++)
                {
                    // Rows are read in order, and the first row with zero area ends the scan, so
                    // later rows are ignored after a gap.
                    if ((double)ValSteel[0][i] > 0)
                    {
                        // The array length is the group's bar count. Its slots stay null until
                        // filled in the loop below.
                        SteelBar.Add(new ElementSteelBarSection[(int)ValSteel[1][i]]);
                        // SteelBar[i] matches the row just added only because the scan stops at
                        // the first empty row.
                        for (int j = 0; j < SteelBar[i].Length; j++)
                        {
                            // Each bar gets its own element object on the same document.
                            SteelBar[i][j] = new ElementSteelBarSection(DxfDrawing);
                            // Diameter is converted from mm to metres, so 20 becomes 0.020.
                            SteelBar[i][j].Dia = (int)ValSteel[2][i] / 1000.0;
                        }
                        // The first group starts the text and later groups are appended with " +
                        // ". Example: groups (4, 20) and (2, 16) give "4Ø20 + 2Ø16".
                        if (str == null)
                            str = ValSteel[1][i] + "Ø" + ValSteel[2][i];
                        else
                            str = str + " + " + ValSteel[1][i] + "Ø" + ValSteel[2][i];
                    }
                    else
                        break;
                }
            }

            // Returns a list with as many entries as there are leading groups with positive area,
            // or null.
            return SteelBar;
        }

        /// <summary>
        /// Places each row of bars inside the stirrups and cover, working up from the bottom face
        /// when Location is true and down from the top face when false.
        /// </summary>
        private void DisposeSteelBar(List<ElementSteelBarSection[]> SteelBar, FRB_BeamBending.Variables.ParameterSteel Steel, Layer ElementLayer, bool Location)
        {
            // Stirrup diameter, cover and clear row spacing are converted from mm to metres, to
            // match b and the outline coordinates.
            double Phistr = Steel.Dstirrup / 1000.0;
            double Cnom = Steel.cnom / 1000;
            double SpaceSteel = Steel.a / 1000;
            // Bars are placed only when the area is positive and CheckEnableAs is set; otherwise
            // nothing is drawn for this face.
            if (Steel.As > 0 && Steel.CheckEnableAs)
            {
                for (int i = 0; i < SteelBar.Count; i++)
                {
                    // A row whose first slot is empty ends placement for this face.
                    if (SteelBar[i][0] == null)
                        break;
                    double Sum = 0;
                    double TempX, TempY;
                    // Free width between the centres of the outer bars. Example: b = 0.3, stirrup
                    // 0.01, cover 0.03, bar 0.02 gives 0.3 - 0.08 - 0.02 = 0.20.
                    double MaxWidth = (b - (2 * (Phistr + Cnom)) - (SteelBar[i][0]).Dia);
                    // Example, bottom face at y = 0 with stirrup 0.01, cover 0.03 and 0.02 bars:
                    // the first row sits at 0.05. A second row of 0.016 bars with a = 0.025 sits
                    // at 0.05 + 0.01 + 0.025 + 0.008 = 0.093.
                    if (Location)
                    {
                        // The first row sits at stirrup plus cover plus half a bar from the face;
                        // each later row adds half of both diameters plus the clear spacing a
                        // beyond the previous row.
                        if (i == 0)
                            TempY = BoundaryBeam.PointElement[0].Position.Y
                                + (Phistr + Cnom + (SteelBar[i][0]).Dia / 2);
                        else
                            TempY = (SteelBar[i - 1][0]).BasePoint.Position.Y
                                + ((SteelBar[i - 1][0]).Dia / 2 + SpaceSteel + (SteelBar[i][0]).Dia / 2);
                    }
                    else
                    {
                        // This mirrors the bottom case, subtracting from the top-left corner's Y
                        // so that the rows step downward.
                        if (i == 0)
                            TempY = BoundaryBeam.PointElement[1].Position.Y
                                - (Phistr + Cnom + (SteelBar[i][0]).Dia / 2);
                        else
                            TempY = (SteelBar[i - 1][0]).BasePoint.Position.Y
                                - ((SteelBar[i - 1][0]).Dia / 2 + SpaceSteel + (SteelBar[i][0]).Dia / 2);
                    }

                    // A single bar is centred in the web, which avoids dividing by zero when
                    // computing the gap.
                    if (SteelBar[i].Length == 1)
                    {
                        // The midpoint between the left and right corners' X values.
                        TempX = (BoundaryBeam.PointElement[0].Position.X + BoundaryBeam.PointElement[2].Position.X) / 2;
                        netDxf.Entities.Point Point = new netDxf.Entities.Point(TempX, TempY, 0);
                        (SteelBar[i][0]).AddElement(Point, ElementLayer, null);
                        (SteelBar[i][0]).HatchElement(netDxf.Entities.HatchPattern.Solid, ElementLayer);

                    }
                    else
                    {
                        // Equal spacing between bar centres. Example: 4 bars across 0.20 gives a
                        // gap of about 0.0667.
                        double Gap = MaxWidth / (SteelBar[i].Length - 1);
                        // The first bar centre is inset from the left face by stirrup, cover and
                        // half a bar. Adding MaxWidth puts the last bar the same distance from the
                        // right face. Example: left face at x = 0 with b = 0.3 gives 0.05 and
                        // 0.25.
                        TempX = BoundaryBeam.PointElement[0].Position.X + (Phistr + Cnom + (SteelBar[i][0]).Dia / 2);
                        for (int j = 0; j < SteelBar[i].Length; j++)
                        {
                            // Each bar gets a solid hatch on the given layer after it is placed at
                            // its point.
                            netDxf.Entities.Point Point = new netDxf.Entities.Point(TempX + (j * Gap), TempY, 0);
                            (SteelBar[i][j]).AddElement(Point, ElementLayer, null);
                            (SteelBar[i][j]).HatchElement(netDxf.Entities.HatchPattern.Solid, ElementLayer);
                        }

                    }
                }

            }
        }



        #endregion


        #region Properties

        /// <summary>
        /// Overall depth in metres. It is used directly as a coordinate distance in the T-beam
        /// height dimensions.
        /// </summary>
        public double h { get; set; }

        /// <summary>
        /// Width in metres. It sets the free width for bar spacing, and it is the web width for a
        /// T-beam.
        /// </summary>
        public double b { get; set; }

        /// <summary>
        /// Only copied into the T outline. It is ignored when CheckBeamT is false.
        /// </summary>
        public double beff { get; set; }

        public double hf { get; set; }

        /// <summary>
        /// Chooses both the outline type in AddElement and the dimension set in AddDim, so it must
        /// hold the same value for both calls.
        /// </summary>
        public bool CheckBeamT { get; set; }

        /// <summary>
        /// Created in AddElement. It is typed as the rectangular class, and the T-specific points
        /// are reached through a cast.
        /// </summary>
        public ElementBoundaryBeam BoundaryBeam { get; set; }

        //Steel
        public FRB_BeamBending.Variables.ParameterSteel SteelBottom { get; set; }

        /// <summary>
        /// A positive As here enables the top bars, the right-edge dimensions and the top label.
        /// </summary>
        public FRB_BeamBending.Variables.ParameterSteel SteelTop { get; set; }

        #endregion
    }
}

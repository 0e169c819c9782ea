/*
 * Extends the unstrengthened elevation with the FRP strips. After the base beam is defined,
 * DefineMember lays out nf strip patterns along the beam, the first at Dist0 and each later one sf
 * further on. The Add steps then hatch each strip and dimension its height, width, spacing and
 * total length. They also add a break line for the input length, a title and leader notes.
 * Positions come from the base beam boundary points and from each strip's own points 0 to 3. The
 * dimension methods share the po array, so the order inside AddDim matters, and several methods
 * index the first strip, so at least one strip is expected.
 */
using System;
using System.Collections.Generic;
using netDxf;
using netDxf.Entities;
using ExportDrawingDxf.DrawingClassBase;
using FRP_BeamShear.Solutions;
using FRP_BeamShear.ExportDrawing.Members;
using FRP_BeamShear.ExportDrawing.Elements;
using ExportDrawingDxf;

namespace FRP_BeamShear.ExportDrawing.Drawings
{
    public class BeamElevationStrengthened : BeamElevation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BeamElevationStrengthened(
            DxfDocument DxfDrawing,
            netDxf.Entities.Point BasePoint) : base(DxfDrawing, BasePoint)
        {
        }



        #region ENG: MEMBER // VIE: THÀNH PHẦN
        /****************** ENGLISH ******************/
        // This code added to correctly implement the public property.
        private FRPLaminateElevationPattern[] _FRPElevation;
        /// <summary>
        /// Holds one pattern per FRP strip, in order of increasing distance Dist. Its length equals
        /// nf, and the member, dimension and text steps walk it by index.
        /// </summary>
        public FRPLaminateElevationPattern[] FRPElevation
        {
            get
            {
                return _FRPElevation;
            }
            private set
            {
                _FRPElevation = value;
            }
        }

        /// <summary>
        /// Scratch point sets shared by the dimension methods: slot 0 for the height dimension, 1
        /// for strip widths, 2 for the spacing chain and 3 for the total length. Dim_FRPLength
        /// reads slot 2, so Dim_FRPSpanBet must fill it first.
        /// </summary>
        private Point[][] po = new Point[4][];
        #endregion


        #region ENG: PROCESS // VIE: QUÁ TRÌNH
        /// <summary>
        /// The void occurs to specific each member in drawing
        /// </summary>
        protected override void DefineMember()
        {
            /// Call heriter class
            base.DefineMember();
            /// Define 
            int n                   = Solution.Standard.DataBeam.FRP.Parameter.nf;
            double Dist0            = Solution.Standard.DataBeam.FRP.Parameter.Dist0;
            double sf               = Solution.Standard.DataBeam.FRP.Parameter.sf;
            /// Declare
            double Dist             = 0;
            // Strip positions form an arithmetic series. With Dist0 = 0.05, sf = 0.20 and nf = 3,
            // the strips sit at 0.05, 0.25 and 0.45. An nf of zero leaves both arrays empty.
            FRPElevation            = new FRPLaminateElevationPattern[n];      /// Declare array 
            Point[] polyPoints      = new Point[n];                            /// Declare array

            for (int i = 0; i < n; i++)
            {
                /// Jump step
                if (i == 0) Dist    = Dist0;
                else        Dist    = Dist + sf;
                // Each strip's base point is a copy of beam boundary point 1, made by Point3DCopy
                // with distance Dist and angle 0.
                polyPoints[i]       = DrawingUtilities.Point3DCopy(BeamTElevation.BeamBoundary.PointElement[1], Dist, 0);
                // alpha is stored as 180 minus the input angle, so an input of 90 stays 90 and an
                // input of 45 becomes 135. The width, spacing and title methods use this stored
                // value in their sine, cosine and tangent terms.
                FRPElevation[i]     = new FRPLaminateElevationPattern(DxfDrawing, polyPoints[i])
                {
                    n               = i,                                    /// Number of element
                    Dist            = Dist,                                 /// Column elevation, distance
                    d               = Solution.Standard.DataBeam.d,         /// Depth of FRP
                    h               = Solution.Standard.DataBeam.h,         /// Height of beam
                    wf              = Solution.Standard.DataBeam.FRP.Parameter.wf,
                    dfv             = Solution.Standard.DataBeam.FRP.Parameter.dfv,
                    alpha           = 180 - Solution.Standard.DataBeam.FRP.Parameter.Alpha
                };
            }
        }

        public override void AddMember()
        {
            base.AddMember();
            // The base beam is drawn first. Each strip's outline then goes on the FRP layer with
            // no hatch layer passed, and its hatch is added on that same layer.
            for (int i = 0; i <= FRPElevation.GetUpperBound(0); i++)
            {
                FRPElevation[i].AddElement(LayerDrawing.FRPLaminate, null);
                FRPElevation[i].AddHatch(HatchDrawing.FRPLaminate, LayerDrawing.FRPLaminate);
            }
        }

        public override void AddDim()
        {
            base.AddDim();
            // Dim_FRPSpanBet must stay ahead of Dim_FRPLength, because the total-length dimension
            // takes its end points from po[2].
            Dim_FRPHeight();
            Dim_FRPWidth();
            Dim_FRPSpanBet();
            Dim_FRPLength();
            Dim_FRPLengthInput();
        }

        public override void AddText()
        {
            base.AddText();
            Text_NameDrawing();
            Text_NoteFRP();
        }



        /****************** DIM ******************/
        private void Dim_FRPHeight()
        {
            /// Define
            double df                   = Solution.Standard.DataBeam.FRP.Parameter.df;
            // Builds a vertical dimension for df, from beam boundary point 1 to a copy of it made
            // with distance df and angle 90. The dimension is rotated 90 and offset 0.09.
            po[0]                       = new Point[2];
            /// Special Point
            po[0][0]                    = BeamTElevation.BeamBoundary.PointElement[1];
            /// Top Point
            po[0][1]                    = DrawingUtilities.Point3DCopy(BeamTElevation.BeamBoundary.PointElement[1], df, 90);
            /// Dimension
            LinearDimension linearDim   = new LinearDimension();
            linearDim.Offset            = 0.09;
            /// First point & Second point
            linearDim.FirstReferencePoint   = DrawingUtilities.Point3DToVector2D(po[0][0]);
            linearDim.SecondReferencePoint  = DrawingUtilities.Point3DToVector2D(po[0][1]);
            /// Dim style override
            linearDim.UserText          = @"d{\A1\H0.7x;\S^ f;} = " + $"<>";
            linearDim.Rotation          = 90;

            linearDim.Layer             = LayerDrawing.Dimension;
            linearDim.Style             = DimensionDrawing.Dim100;
            DxfDrawing.AddEntity(linearDim);
        }


        private void Dim_FRPWidth()
        {
            /// Arrangement
            po[1] = new Point[2 * FRPElevation.Length];

            for (int i = 0; i <= FRPElevation.GetUpperBound(0); i++)
            {
                /// Special Point
                po[1][2 * i]        = FRPElevation[i].PointElement[0];
                po[1][2 * i + 1]    = FRPElevation[i].PointElement[3];
                /// Dimension
                LinearDimension linearDim   = new LinearDimension();
                // Measures each strip across its width between its points 0 and 3, aligned with
                // the strip, so rotation alpha - 90 is 0 for upright strips. The offset adds
                // wf/2/tan(alpha) to -0.09. At alpha = 90 the tangent is huge, so the offset stays
                // near -0.09, while alpha = 135 and wf = 0.10 give -0.09 - 0.05 = -0.14.
                linearDim.Offset            = -0.09 + FRPElevation[i].wf / 2 / Math.Tan(FRPElevation[i].alpha * Math.PI / 180);
                /// First point & Second point
                linearDim.FirstReferencePoint   = DrawingUtilities.Point3DToVector2D(po[1][2 * i]);
                linearDim.SecondReferencePoint  = DrawingUtilities.Point3DToVector2D(po[1][2 * i + 1]);
                /// Dim style override
                linearDim.UserText          = @"w{\A1\H0.7x;\S^ f;} = " + $"<>";
                linearDim.Rotation          = FRPElevation[i].alpha - 90;

                linearDim.Layer             = LayerDrawing.Dimension;
                linearDim.Style             = DimensionDrawing.Dim100;
                DxfDrawing.AddEntity(linearDim);
            }
        }


        /// <summary>
        /// Builds a chain of nf + 1 horizontal dimensions over nf + 2 points. The chain runs from
        /// beside beam boundary point 1, through the midpoint of each strip's 0–3 edge, to beside
        /// the last strip's point 3. Each point carries the offset -0.09 sin(alpha) + wf
        /// cos(alpha), which is -0.09 for alpha = 90. The first pass reads FRPElevation[0], so at
        /// least one strip is needed.
        /// </summary>
        private void Dim_FRPSpanBet()
        {
            /// Arrangement
            po[2] = new Point[FRPElevation.Length + 2];

            // Each pass writes the end point po[2][i + 1], and the first pass also writes
            // po[2][0]. With nf = 3, pass 0 sets points 0 and 1, passes 1 and 2 set points 2 and
            // 3, and pass 3 sets point 4 from strip 2.
            for (int i = 0; i <= FRPElevation.GetUpperBound(0) + 1; i++)
            {
                /// Special Point
                if (i == 0) po[2][i] = DrawingUtilities.Point3DCopy(BeamTElevation.BeamBoundary.PointElement[1],
                    -0.09 * Math.Sin(FRPElevation[i].alpha * Math.PI / 180) + 2 * FRPElevation[i].wf / 2 * Math.Cos(FRPElevation[i].alpha * Math.PI / 180),
                   90);
                if (i == FRPElevation.GetUpperBound(0) + 1) po[2][i + 1] = DrawingUtilities.Point3DCopy(FRPElevation[i - 1].PointElement[3],
                    -0.09 * Math.Sin(FRPElevation[i - 1].alpha * Math.PI / 180) + 2 * FRPElevation[i - 1].wf / 2 * Math.Cos(FRPElevation[i - 1].alpha * Math.PI / 180),
                   90);
                else po[2][i + 1] = DrawingUtilities.Point3DOffsetFrom2Point(FRPElevation[i].PointElement[0], FRPElevation[i].PointElement[3], 0.5, 
                    -0.09 * Math.Sin(FRPElevation[i].alpha * Math.PI / 180) + 2 * FRPElevation[i].wf / 2 * Math.Cos(FRPElevation[i].alpha * Math.PI / 180));

                /// Dimension
                LinearDimension linearDim   = new LinearDimension
                {
                    Offset          = -0.09
                };
                /// First point & Second point
                linearDim.FirstReferencePoint   = DrawingUtilities.Point3DToVector2D(po[2][i]);
                linearDim.SecondReferencePoint  = DrawingUtilities.Point3DToVector2D(po[2][i + 1]);
                /// Dim style override
                if (i != 0 && i != FRPElevation.GetUpperBound(0) + 1)
                    linearDim.UserText          = @"s{\A1\H0.7x;\S^ f;} = " + $"<>";
                linearDim.Rotation              = 0;

                linearDim.Layer                 = LayerDrawing.Dimension;
                linearDim.Style                 = DimensionDrawing.Dim100;
                DxfDrawing.AddEntity(linearDim);
            }
        }


        private void Dim_FRPLength()
        {
            /// Arrangement
            po[3] = new Point[2];
            /// Special Point
            po[3][0]                        = po[2][0];
            // Spans from the first to the last point of the spacing chain. Its offset of -0.18 is
            // twice the chain's -0.09, placing it one step further out.
            po[3][1]                        = po[2][po[2].GetUpperBound(0)];
            /// Dimension
            LinearDimension linearDim       = new LinearDimension();
            linearDim.Offset                = -0.18;
            /// First point & Second point
            linearDim.FirstReferencePoint   = DrawingUtilities.Point3DToVector2D(po[3][0]);
            linearDim.SecondReferencePoint  = DrawingUtilities.Point3DToVector2D(po[3][1]);
            /// Dim style override
            linearDim.UserText              = @"l{\A1\H0.7x;\S^ f;} = " + $"<>" + " - " + $"n{{\\A1\\H0.7x;\\S^ f;}} = {Solution.Standard.DataBeam.FRP.Parameter.nf:00}" + @"\X" + $"{Solution.Standard.DataBeam.FRP.Parameter.FRPTypeStrengthened}";
            linearDim.Rotation              = 0;

            linearDim.Layer                 = LayerDrawing.Dimension;
            linearDim.Style                 = DimensionDrawing.Dim100;
            DxfDrawing.AddEntity(linearDim);
        }


        /// <summary>
        /// Draws a break line at distance l from the beam end, from boundary point 1 moved by l to
        /// boundary point 2 moved by l and raised 0.19. It then dimensions the length l, measured
        /// back from that raised top point, with offset 0.09.
        /// </summary>
        private void Dim_FRPLengthInput()
        {
            /// Arrangement
            Point[][] poL                   = new Point[2][];
            // This l is FRP.Parameter.l, a separate input from the lf used for the elevation
            // length.
            double l                        = Solution.Standard.DataBeam.FRP.Parameter.l;

            /// FRP input
            poL[0]                          = new Point[2];
            /// Special Point
            poL[0][0]                       = DrawingUtilities.Point3DCopy(BeamTElevation.BeamBoundary.PointElement[1], l, 0);
            /// Second Point
            poL[0][1]                       = DrawingUtilities.Point3DCopy(DrawingUtilities.Point3DCopy(BeamTElevation.BeamBoundary.PointElement[2], l, 0), 0.19, 90);
            /// Polyline
            LwPolyline lwPolyline           = new LwPolyline();
            lwPolyline                      = DrawingUtilities.LwPolylineDrawing(poL[0], false);
            lwPolyline.Layer                = LayerDrawing.BreakLine;
            DxfDrawing.AddEntity(lwPolyline);
            
            /// Dimension
            poL[1]                          = new Point[2];
            // The start point is the break line's top point copied with distance -l, so the
            // dimension measures l itself.
            poL[1][0]                       = DrawingUtilities.Point3DCopy(poL[0][1], -l, 0);
            poL[1][1]                       = poL[0][1];

            LinearDimension linearDim       = new LinearDimension();
            linearDim.Offset                = 0.09;
            /// First point & Second point
            linearDim.FirstReferencePoint   = DrawingUtilities.Point3DToVector2D(poL[1][0]);
            linearDim.SecondReferencePoint  = DrawingUtilities.Point3DToVector2D(poL[1][1]);
            /// Dim style override
            linearDim.UserText              = $"Length = <>";
            linearDim.Rotation              = 0;

            linearDim.Layer                 = LayerDrawing.Dimension;
            linearDim.Style                 = DimensionDrawing.Dim100;
            DxfDrawing.AddEntity(linearDim);
        }



        /****************** TEXT ******************/
        private void Text_NameDrawing()
        {
            Point polyPoint;
            // The title sits below the midpoint of boundary points 1 and 0, using the
            // spacing-chain offset minus 0.28; at alpha = 90 that is -0.09 - 0.28 = -0.37. It
            // reads FRPElevation[0], so it needs at least one strip.
            polyPoint       = DrawingUtilities.Point3DOffsetFrom2Point(BeamTElevation.BeamBoundary.PointElement[1],
                BeamTElevation.BeamBoundary.PointElement[0], 0.5, -0.09 * Math.Sin(FRPElevation[0].alpha * Math.PI / 180) +
                2 * FRPElevation[0].wf / 2 * Math.Cos(FRPElevation[0].alpha * Math.PI / 180) - 0.28);


            MText text          = new MText();
            // \P is the MText paragraph break, which splits the title into two lines.
            text.Value          = @"ELEVATION OF BEAM IN SHEAR \P (After Strengthening)";
            text.AttachmentPoint = MTextAttachmentPoint.TopCenter;
            text.Position       = polyPoint.Position;
            text.Style          = TextStyle;

            text.Layer          = LayerDrawing.Text;
            text.Height         = 0.045;
            DxfDrawing.AddEntity(text);
        }

        /// <summary>
        /// Draws leaders from every strip whose Dist is at least FRP.Parameter.b (not the beam
        /// width) to one shared landing, and labels only the first such strip. For example, Dist
        /// values 0.05, 0.25 and 0.45 with b = 0.20 give check = 1, leaders for strips 1 and 2, and
        /// text on strip 1.
        /// </summary>
        private void Text_NoteFRP()
        {
            double d            = Solution.Standard.DataBeam.d;
            double dfv          = Solution.Standard.DataBeam.FRP.Parameter.dfv;
            double b            = Solution.Standard.DataBeam.FRP.Parameter.b;
            /// Define variable
            Point[] polyPoint   = new Point[3];
            /// For generation first variable
            int check           = 0;
            // Finds the first strip whose Dist is at least b. If no strip qualifies, the loop ends
            // with check past the last strip and no leader is drawn.
            while (check <= FRPElevation.GetUpperBound(0))
            {
                /// If Dist(FRPElevation[i]) >= b then FRP will be visible in drawing and attention to FRPElevation[n] will be range
                if (FRPElevation[check].Dist >= b)
                {
                    // The landing is the midpoint between the first qualifying strip's point 1 and
                    // the last strip's point 2, offset by d - dfv + 0.08. The second vertex is a
                    // copy of it with distance -0.02 at angle 0, and both vertices are reused by
                    // every leader.
                    polyPoint[1] = DrawingUtilities.Point3DOffsetFrom2Point(FRPElevation[check].PointElement[1],
                        FRPElevation[FRPElevation.GetUpperBound(0)].PointElement[2], 0.5, d - dfv + 0.08);
                    polyPoint[2] = DrawingUtilities.Point3DCopy(polyPoint[1], -0.02, 0);
                    break;
                }
                check++;
            }
            /// Draw a leader for every FRPElevation that has properties .'Dist' big or equal of b
            for (int i = 0; i <= FRPElevation.GetUpperBound(0); i++)
            {
                /// If Dist(FRPElevation[i]) >= b then FRP will be visible in drawing
                if (FRPElevation[i].Dist >= b)
                {
                    /// Main Point defining in drawing as polyPoint[0]
                    polyPoint[0]            = DrawingUtilities.Point3DOffsetFrom2Point(FRPElevation[i].PointElement[1],
                        FRPElevation[i].PointElement[2], 0.5, 0);
                    /// Vertices Point
                    List<Vector2> poly      = new List<Vector2>();
                    /// Vertices Point
                    for (int j = 0; j <= polyPoint.GetUpperBound(0); j++)
                        poly.Add(DrawingUtilities.Point3DToVector2D(polyPoint[j]));
                    /// Text notification of FRP
                    string text             = @"";
                    // Only the strip found by the search loop gets the note text; every other
                    // leader gets an empty string.
                    if (i == check)
                    {
                        // The note lists the material type, then a paragraph break, the
                        // configuration, and the layer count times thickness as n x t_f = nfl x
                        // tf.
                        text += $"{Solution.Standard.DataBeam.FRP.Material.Type}" + @"\P";
                        text += $"{Solution.Standard.DataBeam.FRP.Parameter.FRPConfiguration} - ";
                        text += @"n x t{\A1\H0.7x;\S ^ f; } = " + $"{Solution.Standard.DataBeam.FRP.Parameter.nfl} x ";
                        text += $"{Solution.Standard.DataBeam.FRP.Parameter.tf}";
                    }

                    /// Generation drawing entity 
                    Leader leader           = new Leader(text, poly, DimensionDrawing.Dim100);
                    leader.Annotation.Layer = LayerDrawing.Legend;
                    leader.ShowArrowhead    = true;
                    /// Property drawing entity
                    leader.Layer            = LayerDrawing.Legend;
                    DxfDrawing.AddEntity(leader);
                }
            }
        }
        #endregion
    }
}

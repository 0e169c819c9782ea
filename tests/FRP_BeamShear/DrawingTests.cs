/*
 * Solves the TR55 shear project and lays out three drawings in one DxfDocument: the section before
 * strengthening, the section after it, and the strengthened elevation. It then reads the written
 * DXF back as group-code records. The test checks the polylines and hatches on the boundary and
 * FRP layers, and the MTEXT strings, against the project's dimensions and the shear values from
 * the check. GeneralSolution.Solution is assigned before the drawing objects are built, and they
 * receive only the document and an origin.
 */
using System;
using System.Linq;
using FRP_Beam;
using FRP_BeamShear.ExportDrawing.Drawings;
using FRP_BeamShear.Solutions;
using FRP_BeamShear.Variables;
using netDxf;
using netDxf.Entities;
using Xunit;
using static ExportDrawingDxf.DrawingUtilities;
using static Tests.ExportDrawingDxf.DrawingExportTests;

namespace Tests.FRP_BeamShear
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, which keeps the static
    /// GeneralSolution.Solution set here from being replaced mid-test.
    /// </summary>
    [Collection("ShearGeneralData")]
    public class DrawingTests
    {
        [Fact]
        public void TheDrawingHoldsBothSectionsAndTheStripsOfTheCheckedProject()
        {
            // The project of ShearCheckTests, strengthened over 1.45 m: strips at 0, 0.2 ... 1.2.
            VariableGeneral Data = ShearCheckTests.Job(VariablesConstant.DesignStandard.NameStandard.TR55);
            // From 0 at 0.2 spacing, the seventh strip starts at 1.2 and ends at 1.3, the l_f =
            // 1300 printed in the elevation.
            Data.VariableBeam.FRP.Parameter.l = 1.45;
            GeneralSolution.Solution = new GeneralSolution(Data, false);

            // As DrawingExport.Total lays the three out, before its save dialog.
            DxfDocument DxfDrawing = new DxfDocument();
            Point[] PointArray = new Point[3];
            PointArray[0] = new Point(0, 0, 0);
            CrossSection Drawing_1 = new CrossSection(DxfDrawing, PointArray[0]);
            PointArray[1] = Point3DCopy(PointArray[0], Drawing_1.BeamSection.BoundaryBeam.beff + 0.5, 0);
            CrossSectionStrengthened Drawing_2 = new CrossSectionStrengthened(DxfDrawing, PointArray[1]);
            // The elevation starts beff / 2 + 0.5 = 0.55 + 0.5 = 1.05 past the second section, at
            // x = 1.6 + 1.05 = 2.65.
            PointArray[2] = Point3DCopy(PointArray[1], Drawing_1.BeamSection.BoundaryBeam.beff / 2 + 0.5, 0);
            BeamElevation Drawing_3 = new BeamElevationStrengthened(DxfDrawing, PointArray[2]);
            Drawing_1.Export();
            Drawing_2.Export();
            Drawing_3.Export();

            var records = Records(DxfDrawing);
            var drawn = Entities(records);
            // In DXF, group code 8 holds the layer, and codes 10 and 20 repeat once per vertex
            // with its X and Y. Each tuple therefore holds the vertices in drawing order.
            var polylines = drawn.Where(r => r[0].Value == "LWPOLYLINE")
                .Select(r => (Layer: Values(r, 8)[0], X: Values(r, 10).Select(double.Parse).ToArray(), Y: Values(r, 20).Select(double.Parse).ToArray())).ToList();

            // The web and flanges of the two sections, 300 and 1100 wide, the second beff + 0.5 = 1.6 further on.
            var webs = polylines.Where(p => p.Layer == "Boundary" && p.X.Length == 6).ToList();
            Assert.Equal(2, webs.Count);
            Assert.Equal(new[] { 0.55, 0.15, 0.15, -0.15, -0.15, -0.55 }, webs[0].X);
            Assert.Equal(new[] { 2.15, 1.75, 1.75, 1.45, 1.45, 1.05 }, webs[1].X);
            // 0.48 = h - h_f = 0.6 - 0.12, the underside of the flange; the web outline drops to 0
            // between the two faces.
            Assert.Equal(new[] { 0.48, 0.48, 0, 0, 0.48, 0.48 }, webs[1].Y);

            // The U-wrap round the strengthened web, up to d_fv + h - d = 0.45; then the 7 strips of the
            // elevation, 100 wide and 200 apart, from the column face at 2.65 + 0.3.
            var frp = polylines.Where(p => p.Layer == "FRP Laminate").ToList();
            Assert.Equal(8, frp.Count);
            // The web faces are at 1.45 and 1.75, so the wrap is a closed band 0.02 thick, 0.01
            // off each face and off the soffit.
            Assert.Equal(new[] { 1.42, 1.42, 1.44, 1.44, 1.76, 1.76, 1.78, 1.78 }, frp[0].X);
            Assert.Equal(new[] { -0.03, 0.45, 0.45, -0.01, -0.01, 0.45, 0.45, -0.03 }, frp[0].Y);
            for (int i = 1; i < 8; i++)
            {
                double x = 2.95 + (i - 1) * 0.2;
                // Both sides are rounded to 9 places because 2.95 + (i - 1) x 0.2 carries
                // floating-point error.
                Assert.Equal(new[] { x, x, x + 0.1, x + 0.1 }.Select(v => Math.Round(v, 9)), frp[i].X.Select(v => Math.Round(v, 9)));
                Assert.Equal(new[] { 0, 0.45, 0.45, 0 }, frp[i].Y);
            }
            // Each of the 8 FRP outlines carries one hatch on the same layer.
            Assert.Equal(8, drawn.Count(r => r[0].Value == "HATCH" && Values(r, 8)[0] == "FRP Laminate"));

            // The texts and dimensions (their text is in their blocks), with the project's values and
            // the shear the check found.
            string[] texts = records.Where(r => r[0].Value == "MTEXT").Select(r => string.Concat(r.Where(p => p.Code == 1 || p.Code == 3).Select(p => p.Value))).ToArray();
            // The 73 and 173 are the TR55 results V_f = 73.48 and V_rd = 173.48, rounded for
            // printing.
            Assert.All(new[]
            {
                @"SECTION OF BEAM IN SHEAR \P (Before Strengthening)",
                @"V{\A1\H0.7x;\S^ o;} = V{\A1\H0.7x;\S^ c;} + V{\A1\H0.7x;\S^ s;} = 100 (kN)",
                @"SECTION OF BEAM IN SHEAR \P (After Strengthening)",
                @"V{\A1\H0.7x;\S^ rd;} = V{\A1\H0.7x;\S^ o;} + V{\A1\H0.7x;\S^ f;} = 100 + 73 = 173 (kN)",
                @"V{\A1\H0.7x;\S^ rd;} = 173 (kN) > V{\A1\H0.7x;\S^ rq;} = 150 (kN)",
                @"CFRP laminate, normal modulus\PNumber of strips: 07\PU-wrap - n x t{\A1\H0.7x;\S^ f;} x w{\A1\H0.7x;\S^ f;}= 1 x 0.5 x 100\PFRP strips - s{\A1\H0.7x;\S^ f;} = 200",
                @"ELEVATION OF BEAM IN SHEAR \P (After Strengthening)",
                @"BEAM - 300 x 600",
                @"d{\A1\H0.7x;\S^ fv;} = 400",
                @"w{\A1\H0.7x;\S^ f;} = 100",
                @"s{\A1\H0.7x;\S^ f;} = 200",
                @"l{\A1\H0.7x;\S^ f;} = 1300 - n{\A1\H0.7x;\S^ f;} = 07\XFRP strips"
            }, text => Assert.Contains(text, texts));
        }
    }
}

using System.Linq;
using FRB_BeamBending.ExportDrawing;
using FRB_BeamBending.Solutions;
using FRB_BeamBending.Variables;
using netDxf;
using netDxf.Entities;
using Xunit;
using static Tests.ExportDrawingDxf.DrawingExportTests;

namespace Tests.FRB_BeamBending
{
    [Collection("GeneralData")]
    public class DrawingTests
    {
        [Fact]
        public void TheDrawingHoldsBothSectionsWithTheBarsLaminateAndValuesOfTheCheckedProject()
        {
            // The T-beam of DataTests (bw 300, h 600, beff 1200), checked as btnCheckFRP_Click does.
            VariableGeneral Data = VariableGeneral.GeneralData;
            DataTests.Fill(Data);
            Assert.True(Data.CheckParameterNull());
            GeneralSolution.Solution = new GeneralSolution(Data, false);

            // As DrawingExport.DrawingTotal lays the two out, before its save dialog: the second
            // beff + 0.5 = 1.7 further on.
            DxfDocument dxfDocument = new DxfDocument();
            Point BasePoint1st = new Point(0, 0, 0);
            Point BasePoint2nd = DrawingUtilities.Point3DCopy(BasePoint1st, Data.BeamParameter.beff + 0.5, 0);
            DrawingBeamBeforeStrengthening drawingBeforeSt = new DrawingBeamBeforeStrengthening(dxfDocument, BasePoint1st);
            DrawingBeamAfterStrengthening drawingAfterSt = new DrawingBeamAfterStrengthening(dxfDocument, BasePoint2nd);
            drawingBeforeSt.Export();
            drawingAfterSt.Export();

            var records = Records(dxfDocument);
            var drawn = Entities(records);

            // The bars, each a solid-filled circle: 3Ø20 + 2Ø16 at the bottom and 2Ø12 at the top, in
            // both sections. The first row lies inside the cover (25) and the stirrup (8): its centres
            // are 8 + 25 + 10 = 43 mm from the bottom and the side.
            var bars = drawn.Where(r => r[0].Value == "CIRCLE").Select(r => (Layer: Values(r, 8)[0],
                X: double.Parse(Values(r, 10)[0]), Y: double.Parse(Values(r, 20)[0]), R: double.Parse(Values(r, 40)[0]))).ToList();
            Assert.Equal(14, bars.Count);
            Assert.All(bars, bar => Assert.Equal("Steel", bar.Layer));
            Assert.Equal(new[] { (-0.107, 0.043, 0.01), (0.0, 0.043, 0.01), (0.107, 0.043, 0.01), (-0.109, 0.086, 0.008),
                (0.109, 0.086, 0.008), (-0.111, 0.561, 0.006), (0.111, 0.561, 0.006) }, bars.Take(7).Select(bar => (bar.X, bar.Y, bar.R)));
            Assert.Equal(new[] { 1.593, 1.7, 1.807 }, bars.Skip(7).Take(3).Select(bar => bar.X));
            Assert.Equal(14, drawn.Count(r => r[0].Value == "HATCH" && Values(r, 2)[0] == "SOLID"));

            // The laminate, wf = 100 wide, under the second section only, hatched with ANSI37.
            var laminate = drawn.Single(r => r[0].Value == "LWPOLYLINE" && Values(r, 8)[0] == "FRP Laminate");
            Assert.Equal(new[] { "1.65", "1.65", "1.75", "1.75" }, Values(laminate, 10));
            Assert.Equal(new[] { "-0.025", "-0.01", "-0.01", "-0.025" }, Values(laminate, 20));
            Assert.Equal("ANSI37", Values(drawn.Single(r => r[0].Value == "HATCH" && Values(r, 8)[0] == "FRP Laminate"), 2)[0]);

            // The dimensions of both sections, their measured text in the blocks they name.
            string[] dimensions = drawn.Where(r => r[0].Value == "DIMENSION").Select(r => DimensionText(records, r)).ToArray();
            string[] section = { @"d{\A1\H0.7x;\S^ 1;} = 56", @"d{\A1\H0.7x;\S^ st;} = 544", @"d{\A1\H0.7x;\S^ 2;} = 561",
                @"d{\A1\H0.7x;\S^ sc;} = 39", "Bal.", "Bal.", @"b{\A1\H0.7x;\S^ eff;} = 1200", @"h{\A1\H0.7x;\S^ f;} = 120",
                @"h{\A1\H0.7x;\S^ w;} = 480", @"b{\A1\H0.7x;\S^ w;} = 300", "h = 600" };
            Assert.Equal(section.Concat(section), dimensions);

            // The texts, with the project's bars, laminate and moments and the moments the check found.
            BaseCaseCalculation Case = GeneralSolution.Solution.Standard.Case;
            string[] texts = drawn.Where(r => r[0].Value == "MTEXT").Select(r => string.Concat(Values(r, 3).Concat(Values(r, 1)))).ToArray();
            Assert.Equal(new[]
            {
                @"A{\A1\H0.7x;\S^ st;} = 1345 (mm{\A1\H0.7x;\S2;})\P3Ø20 + 2Ø16",
                @"A{\A1\H0.7x;\S^ sc;} = 226 (mm{\A1\H0.7x;\S2;})\P2Ø12",
                @"T-BEAM SECTION \P (Before Strengthening)",
                @"M{\A1\H0.7x;\S^ o;} = 40 (kNm)",
                @"M{\A1\H0.7x;\S^ o;} : Existing moment strength without FRP.",
                @"T-BEAM SECTION \P (After Strengthening)",
                Data.BeamParameter.FRP.Material.Type + @"\PA{\A1\H0.7x;\S^ f;} = 140(mm{\A1\H0.7x;\S2;})\P(w{\A1\H0.7x;\S^ f;} x t{\A1\H0.7x;\S^ f;} = 100x1.4)",
                $@"M{{\A1\H0.7x;\S^ rq;}} = {Case.Mrq:0} (kNm) - M{{\A1\H0.7x;\S^ rd;}} = {Case.Mrd:0} (kNm)",
                @"M{\A1\H0.7x;\S^ rq;} : Required design moment after strengthening.\PM{\A1\H0.7x;\S^ rd;} : Design bending moment capacity after strengthening."
            }, texts);
        }
    }
}

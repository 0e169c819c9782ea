/*
 * Exports a sheet holding one hatched strip and checks the saved DXF entity by entity. Sheet makes
 * a Strip from its own W and T at its base point; on Export the strip draws its outline, then its
 * hatch, and the sheet adds a width dimension and a title. The Records, Values, Entities and
 * DimensionText helpers turn the saved file into group-code records that DrawingTests also reads.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ExportDrawingDxf;
using ExportDrawingDxf.DrawingClassBase;
using netDxf;
using netDxf.Entities;
using Xunit;

namespace Tests.ExportDrawingDxf
{
    public class DrawingExportTests
    {
        // A laminate strip w wide and t thick, hung under its base point, as the programs' elements are.
        class Strip : DrawingBaseElement
        {
            double w, t;
            public Strip(DxfDocument dxf, Point basePoint) : base(dxf, basePoint) { }
            public double W { get => w; set { w = value; OnPropertyChanged("W"); } }
            public double T { get => t; set { t = value; OnPropertyChanged("T"); } }
            /// <summary>
            /// A zero width or thickness makes the product zero and the strip counts as unset; W
            /// 0.2 and T 0.0012 give 0.00024.
            /// </summary>
            protected override bool CheckVariable() => W * T != 0;
            protected override void DefinePoint()
            {
                double x = BasePoint.Position.X, y = BasePoint.Position.Y;
                // Corners run bottom-left, top-left, top-right, bottom-right, so the strip hangs T
                // below its base point; base (1, 2) gives (0.9, 1.9988), (0.9, 2), (1.1, 2), (1.1,
                // 1.9988).
                PointElement = DrawingUtilities.SetUpPoint(new double[,] { { x - W / 2, x - W / 2, x + W / 2, x + W / 2 }, { y - T, y, y, y - T } });
            }
            protected override void Drawing()
            {
                // The polyline is kept in EntityElement because Hatch builds its boundary from it,
                // so Drawing must run first.
                EntityElement = new LwPolyline[] { DrawingUtilities.LwPolylineDrawing(PointElement) };
                EntityElement[0].Layer = ElementLayer;
                DxfDrawing.AddEntity(EntityElement[0]);
            }
            protected override void Hatch()
            {
                var paths = new List<HatchBoundaryPath> { new HatchBoundaryPath(new List<EntityObject> { EntityElement[0] }) };
                // The true argument makes the hatch associative, so the saved hatch names the
                // polyline's handle under code 330.
                DxfDrawing.AddEntity(new Hatch(HatchType, paths, true) { Layer = HatchLayer });
            }
        }

        // A sheet with the strip, its width dimension and a title under it.
        class Sheet : DrawingBase
        {
            double w, t;
            Strip strip;
            public Sheet(DxfDocument dxf, Point basePoint) : base(dxf, basePoint) { }
            public double W { get => w; set { w = value; OnPropertyChanged("W"); } }
            public double T { get => t; set { t = value; OnPropertyChanged("T"); } }
            protected override bool CheckVariable() => W * T != 0;
            protected override void DefineMember() { strip = new Strip(DxfDrawing, BasePoint) { W = W, T = T }; }
            public override void AddMember()
            {
                strip.AddElement(LayerDrawing.FRPLaminate);
                strip.AddHatch(HatchDrawing.FRPLaminate, LayerDrawing.Hatch);
            }
            public override void AddDim()
            {
                // The top corners are measured, so the dimension shows W; <> in UserText stands
                // for the measured value.
                DxfDrawing.AddEntity(new LinearDimension
                {
                    FirstReferencePoint = DrawingUtilities.Point3DToVector2D(strip.PointElement[1]),
                    SecondReferencePoint = DrawingUtilities.Point3DToVector2D(strip.PointElement[2]),
                    Offset = 0.1,
                    UserText = "w = <>",
                    Style = DimensionDrawing.Dim100,
                    Layer = LayerDrawing.Dimension
                });
            }
            public override void AddText()
            {
                // Halfway (0.5) between the bottom corners and 0.05 below them: (1.0, 1.9988 −
                // 0.05 = 1.9488) for the test's strip.
                Point title = DrawingUtilities.Point3DOffsetFrom2Point(strip.PointElement[0], strip.PointElement[3], 0.5, -0.05);
                // Sizes are multiplied by 1000 for the label: W 0.2 and T 0.0012 read "LAMINATE
                // 200 x 1.2" in the test.
                DxfDrawing.AddEntity(new MText { Value = "LAMINATE " + W * 1000 + " x " + T * 1000, Position = title.Position, Height = 0.045, Style = TextStyle, Layer = LayerDrawing.Text });
            }
        }

        // The drawing saved to a temporary file and read back: its group code and value pairs (code
        // page ANSI_1252), cut into records at each code 0.
        internal static List<List<(int Code, string Value)>> Records(DxfDocument dxf)
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".dxf");
            Assert.True(dxf.Save(file));
            // Latin1 reads each byte as one character; Ø, for one, has the same byte in Latin1 and
            // code page 1252.
            string[] lines = File.ReadAllLines(file, Encoding.Latin1);
            File.Delete(file);
            var records = new List<List<(int, string)>>();
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code = int.Parse(lines[i]);
                // The file opens with code 0, so records[^1] exists by the first pair; every pair
                // up to the next code 0 joins the record it opens.
                if (code == 0)
                    records.Add(new List<(int, string)>());
                records[^1].Add((code, lines[i + 1]));
            }
            return records;
        }

        /// <summary>
        /// Repeated codes, such as a polyline's four 10s, come back in file order; a missing code
        /// gives an empty array.
        /// </summary>
        internal static string[] Values(List<(int Code, string Value)> record, int code) => record.Where(p => p.Code == code).Select(p => p.Value).ToArray();

        // The records of the ENTITIES section.
        internal static List<List<(int Code, string Value)>> Entities(List<List<(int Code, string Value)>> records) =>
            records.SkipWhile(r => Values(r, 2).FirstOrDefault() != "ENTITIES").Skip(1).TakeWhile(r => r[0].Value != "ENDSEC").ToList();

        // The text a dimension shows: the MTEXT of the block it names.
        internal static string DimensionText(List<List<(int Code, string Value)>> records, List<(int Code, string Value)> dimension) =>
            Values(records.SkipWhile(r => r[0].Value != "BLOCK" || Values(r, 2)[0] != Values(dimension, 2)[0])
                .TakeWhile(r => r[0].Value != "ENDBLK").Single(r => r[0].Value == "MTEXT"), 1)[0];

        [Fact]
        public void ExportedDrawingIsSavedWithItsEntitiesOnTheirLayers()
        {
            var dxf = new DxfDocument();
            var sheet = new Sheet(dxf, new Point(1, 2, 0)) { W = 0.2, T = 0.0012 };

            sheet.Export();

            var records = Records(dxf);
            var drawn = Entities(records);
            // The order is that of the calls: outline and hatch, then dimension, then title.
            Assert.Equal(new[] { "LWPOLYLINE", "HATCH", "DIMENSION", "MTEXT" }, drawn.Select(r => r[0].Value));

            var strip = drawn[0];
            Assert.Equal(new[] { "FRP Laminate" }, Values(strip, 8));
            // Values are compared as written strings, so "2.0" checks the writer's number format
            // as well as the value.
            Assert.Equal(new[] { "0.9", "0.9", "1.1", "1.1" }, Values(strip, 10));
            Assert.Equal(new[] { "1.9988", "2.0", "2.0", "1.9988" }, Values(strip, 20));

            // The hatch fills the strip with ANSI37 from Supports\default.pat, at scale 0.1.
            var hatch = drawn[1];
            Assert.Equal(new[] { "Hatch" }, Values(hatch, 8));
            Assert.Equal(new[] { "ANSI37" }, Values(hatch, 2));
            Assert.Equal(new[] { "0.1" }, Values(hatch, 41));
            // Code 53 is the angle of each pattern line: ANSI37 is two families, at 45 and 135
            // degrees.
            Assert.Equal(new[] { "45.0", "135.0" }, Values(hatch, 53));
            Assert.Contains(Values(strip, 5)[0], Values(hatch, 330));

            // The dimension shows the measured width in mm, in the block it names.
            var dimension = drawn[2];
            Assert.Equal(new[] { "Dimension" }, Values(dimension, 8));
            Assert.Equal(new[] { "Scale 1-100" }, Values(dimension, 3));
            // The measured 0.2 is expected as 200, a scale of 1000 on lengths before they replace
            // <>.
            Assert.Equal("w = 200", DimensionText(records, dimension));

            var title = drawn[3];
            Assert.Equal(new[] { "Text" }, Values(title, 8));
            Assert.Equal(new[] { "LAMINATE 200 x 1.2" }, Values(title, 1));
            Assert.Equal(new[] { "Segoe UI" }, Values(title, 7));
            Assert.Equal(new[] { "1.0", "1.9488" }, new[] { Values(title, 10)[0], Values(title, 20)[0] });
        }
    }
}

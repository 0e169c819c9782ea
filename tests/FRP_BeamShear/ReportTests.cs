/*
 * Opens the shear report template through Word interop and checks that its document holds the
 * field codes the report fills.
 */
using FRP_BeamShear.ExportFileWord;
using Microsoft.Office.Interop.Word;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.FRP_BeamShear
{
    public class ReportTests
    {
        [Fact]
        public void PrintWordStartsWordAndOpensTheReportTemplate()
        {
            // As ExportWord makes it: the template beside the program, Word hidden.
            string path = Path.Combine(AppContext.BaseDirectory, "Supports", "ExportReportShear.dotx");
            PrintWord print = new PrintWord(path, false);

            // All field codes are joined into one string, so a name passes if any field contains
            // it.
            string codes = string.Join(" ", print.doc.Fields.Cast<Field>().Select(f => f.Code.Text));
            Assert.Contains("ProjectName", codes);
            Assert.Contains("CalculationCase", codes);
        }
    }
}

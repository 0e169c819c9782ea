using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Uitilities
{
    /// <summary>
    /// Turns the solvers' report text into a document for a RichTextBox.
    /// </summary>
    public static class UtilitiesRichTextBox
    {
        /// <summary>
        /// One paragraph per line. A line may end in "\b" and a tag: b bold, g green, r red,
        /// header1 and header2 large, bheader1 and bheader2 large and bold. Tabs are kept. As in
        /// the Word report, "_" starts a subscript and "^" a superscript, each running to the next
        /// space, tab, ")", "]", "/" or marker; the marker itself is not shown.
        /// </summary>
        public static FlowDocument Convert(string text)
        {
            FlowDocument document = new FlowDocument();
            foreach (string line in text.Replace("\r", "").Split('\n'))
            {
                int index = line.IndexOf('\b');
                string tag = index < 0 ? "" : line.Substring(index + 1).Trim();
                Paragraph paragraph = new Paragraph() { Margin = new Thickness(0) };
                if (tag.StartsWith("b")) paragraph.FontWeight = FontWeights.Bold;
                if (tag == "g") paragraph.Foreground = Brushes.Green;
                if (tag == "r") paragraph.Foreground = Brushes.Red;
                if (tag.EndsWith("header1")) paragraph.FontSize = 18;
                if (tag.EndsWith("header2")) paragraph.FontSize = 15;
                AddRuns(paragraph, index < 0 ? line : line.Substring(0, index));
                document.Blocks.Add(paragraph);
            }
            return document;
        }

        private static void AddRuns(Paragraph paragraph, string line)
        {
            int start = 0;
            BaselineAlignment alignment = BaselineAlignment.Baseline;
            for (int i = 0; i <= line.Length; i++)
            {
                bool marker = i < line.Length && (line[i] == '_' || line[i] == '^');
                bool end = i == line.Length || marker || (alignment != BaselineAlignment.Baseline && " \t)]/".IndexOf(line[i]) >= 0);
                if (!end) continue;
                if (i > start)
                {
                    Run run = new Run(line.Substring(start, i - start)) { BaselineAlignment = alignment };
                    if (alignment != BaselineAlignment.Baseline) run.FontSize = 0.75 * paragraph.FontSize;
                    paragraph.Inlines.Add(run);
                }
                alignment = !marker ? BaselineAlignment.Baseline : line[i] == '_' ? BaselineAlignment.Subscript : BaselineAlignment.Superscript;
                start = marker ? i + 1 : i;
            }
        }
    }
}

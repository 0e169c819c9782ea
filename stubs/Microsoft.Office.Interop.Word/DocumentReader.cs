// Stands in for Word's interop assembly (Microsoft.Office.Interop.Word). Word is a host program and
// is not rebuilt: these plain classes keep what the program writes into a document and save it as text.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Reading a document: the body of a Word package (.dotx, .docx) or the plain text of an RTF file.
    /// </summary>
    public partial class Document
    {
        private static readonly XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        /// <summary>
        /// A control word with its number and the space that ends it, a hex character, or a control symbol.
        /// </summary>
        private static readonly Regex rtfControl = new Regex(@"\G\\(?:([a-zA-Z]+)(-?\d+)? ?|'([0-9a-fA-F]{2})|(.))", RegexOptions.Singleline);

        /// <summary>
        /// RTF groups that hold no text of the document.
        /// </summary>
        private static readonly string[] rtfTables = { "fonttbl", "colortbl", "stylesheet", "info", "pict", "listtable", "listoverridetable" };

        /// <summary>
        /// Reads word/document.xml of the package.
        /// </summary>
        internal void ReadPackage(string path)
        {
            using (ZipArchive package = ZipFile.OpenRead(path))
            using (Stream stream = package.GetEntry("word/document.xml").Open())
            {
                this.ReadBlocks(XDocument.Load(stream).Root);
            }
        }

        private void ReadBlocks(XElement parent)
        {
            foreach (XElement element in parent.Elements())
            {
                if (element.Name == w + "p") this.body.Add(this.ReadParagraph(new Paragraph(), element));
                else if (element.Name == w + "tbl") this.body.Add(this.ReadTable(element));
                else this.ReadBlocks(element);
            }
        }

        /// <summary>
        /// Each cell becomes one paragraph; the paragraphs of a cell are joined by line breaks.
        /// </summary>
        private Table ReadTable(XElement element)
        {
            Table table = new Table();
            foreach (XElement tr in element.Elements(w + "tr"))
            {
                Row row = new Row();
                foreach (XElement tc in tr.Elements(w + "tc"))
                {
                    Paragraph paragraph = new Paragraph();
                    string separator = "";
                    foreach (XElement p in tc.Descendants(w + "p"))
                    {
                        paragraph.Parts.Add(separator);
                        this.ReadParagraph(paragraph, p);
                        separator = "\n";
                    }
                    row.Cells.Add(new Cell(paragraph));
                }
                table.rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Reads the text and fields of a w:p. A field is a w:fldSimple (code in w:instr) or the runs
        /// from a w:fldChar begin to its end: code in w:instrText up to separate, then the text shown.
        /// </summary>
        private Paragraph ReadParagraph(Paragraph paragraph, XElement element)
        {
            Field field = null;
            bool inCode = false;
            int depth = 0;
            foreach (XElement e in element.Descendants())
            {
                string type = (string)e.Attribute(w + "fldCharType");
                string text = e.Name == w + "t" ? e.Value : e.Name == w + "tab" && e.Parent.Name == w + "r" ? "\t" : null;
                if (e.Name == w + "fldSimple")
                {
                    Field simple = new Field(this.application, paragraph, (string)e.Attribute(w + "instr"));
                    simple.result = string.Concat(e.Descendants(w + "t").Select(t => t.Value));
                    paragraph.Parts.Add(simple);
                }
                else if (type == "begin" && depth++ == 0)
                {
                    field = new Field(this.application, paragraph, "");
                    paragraph.Parts.Add(field);
                    inCode = true;
                }
                else if (type == "separate" && depth == 1) inCode = false;
                else if (type == "end" && --depth == 0) field = null;
                else if (e.Name == w + "instrText" && inCode) field.code += e.Value;
                else if (text == null || e.Ancestors(w + "fldSimple").Any()) continue;
                else if (field == null) paragraph.Parts.Add(text);
                else if (!inCode) field.result += text;
            }
            return paragraph;
        }

        /// <summary>
        /// Keeps the text of an RTF file, a paragraph per line: control words and the groups of
        /// tables and pictures are dropped; paragraph, line, row, tab and cell marks and the
        /// characters written as codes are kept (hex codes read as Latin-1).
        /// </summary>
        internal void ReadRtf(string rtf)
        {
            StringBuilder text = new StringBuilder();
            Stack<bool> groups = new Stack<bool>();
            bool skip = false;
            int fallback = 0;
            int unicodeSkip = 1;
            for (int i = 0; i < rtf.Length; i++)
            {
                string add = null;
                if (rtf[i] == '{') groups.Push(skip);
                else if (rtf[i] == '}') skip = groups.Pop();
                else if (rtf[i] != '\\') add = rtf[i] == '\r' || rtf[i] == '\n' ? null : rtf[i].ToString();
                else
                {
                    Match control = rtfControl.Match(rtf, i);
                    i += control.Length - 1;
                    string word = control.Groups[1].Value;
                    string symbol = control.Groups[4].Value;
                    if (rtfTables.Contains(word) || symbol == "*") skip = true;
                    else if (word == "par" || word == "line" || word == "row" || symbol == "\n" || symbol == "\r") add = "\n";
                    else if (word == "tab" || word == "cell") add = "\t";
                    else if (word == "uc") unicodeSkip = int.Parse(control.Groups[2].Value);
                    else if (control.Groups[3].Success) add = ((char)System.Convert.ToInt32(control.Groups[3].Value, 16)).ToString();
                    else if (symbol == "\\" || symbol == "{" || symbol == "}") add = symbol;
                    else if (symbol == "~") add = " ";
                    else if (word == "u")
                    {
                        int code = int.Parse(control.Groups[2].Value);
                        if (!skip) text.Append((char)(code < 0 ? code + 65536 : code));
                        fallback = unicodeSkip;
                        continue;
                    }
                }
                if (add == null || skip) continue;
                if (fallback > 0) fallback--;
                else text.Append(add);
            }
            foreach (string line in text.ToString().Split('\n'))
            {
                Paragraph paragraph = new Paragraph();
                paragraph.Parts.Add(line);
                this.body.Add(paragraph);
            }
        }
    }
}

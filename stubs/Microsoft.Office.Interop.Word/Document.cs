// Stands in for Word's interop assembly (Microsoft.Office.Interop.Word). Word is a host program and
// is not rebuilt: these plain classes keep what the program writes into a document and save it as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public partial class Document : _Document
    {
        private Application application;

        /// <summary>
        /// The body in order: paragraphs and tables.
        /// </summary>
        private List<object> body = new List<object>();

        internal Document(Application application)
        {
            this.application = application;
            this.PageSetup = new PageSetup();
        }

        public PageSetup PageSetup { get; private set; }

        /// <summary>
        /// The fields still in the document, in order, those in table cells included.
        /// </summary>
        public Fields Fields
        {
            get { return new Fields(this.Lines().SelectMany(line => line).SelectMany(paragraph => paragraph.Parts.OfType<Field>()).ToList()); }
        }

        public Tables Tables
        {
            get { return new Tables(this.body.OfType<Table>().ToList()); }
        }

        public void Activate()
        { }

        /// <summary>
        /// Writes the document as text, whatever the format: a line per paragraph and per table row,
        /// the cells of a row separated by tabs.
        /// </summary>
        public void SaveAs2(object FileName, object FileFormat)
        {
            File.WriteAllLines((string)FileName, this.Lines().Select(line => string.Join("\t", line.Select(paragraph => paragraph.Text()))));
        }

        public void SaveAs2(object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            this.SaveAs2(FileName, FileFormat);
        }

        /// <summary>
        /// The body line by line: a paragraph alone, or the cells of a table row.
        /// </summary>
        private IEnumerable<Paragraph[]> Lines()
        {
            return this.body.SelectMany(block => block is Table table
                ? table.rows.Select(row => row.Cells.Select(cell => cell.Paragraph).ToArray())
                : new[] { new[] { (Paragraph)block } });
        }
    }

    public class _Document
    {
        /// <summary>
        /// Closing without saving leaves the file as it is on disk.
        /// </summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        { }
    }

    public class PageSetup
    {
        public float TopMargin { get; set; }
        public float BottomMargin { get; set; }
        public float RightMargin { get; set; }
        public float LeftMargin { get; set; }
        public float PageWidth { get; set; }
        public float PageHeight { get; set; }
        public WdOrientation Orientation { get; set; }
    }

    public class Fields : IEnumerable
    {
        private List<Field> fields;

        internal Fields(List<Field> fields)
        {
            this.fields = fields;
        }

        public int Count
        {
            get { return this.fields.Count; }
        }

        public Field this[int Index]
        {
            get { return this.fields[Index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return this.fields.GetEnumerator();
        }
    }

    /// <summary>
    /// A field: its code (e.g. " MERGEFIELD Name \* MERGEFORMAT ") and the text it shows.
    /// </summary>
    public class Field
    {
        private Application application;
        private Paragraph paragraph;
        internal string code;
        internal string result = "";

        internal Field(Application application, Paragraph paragraph, string code)
        {
            this.application = application;
            this.paragraph = paragraph;
            this.code = code;
        }

        public Range Code
        {
            get { return new Range(() => this.code, text => this.code = text); }
        }

        /// <summary>
        /// Typing over the selected field puts the text in its place, and the field is gone.
        /// </summary>
        public void Select()
        {
            this.application.Selection.Range = new Range(() => this.result,
                text => this.paragraph.Parts[this.paragraph.Parts.IndexOf(this)] = text);
        }
    }

    public class Tables
    {
        private List<Table> tables;

        internal Tables(List<Table> tables)
        {
            this.tables = tables;
        }

        public Table this[int Index]
        {
            get { return this.tables[Index - 1]; }
        }
    }

    public class Table
    {
        internal List<Row> rows = new List<Row>();

        public Rows Rows
        {
            get { return new Rows(this.rows); }
        }

        public Cell Cell(int row, int column)
        {
            return this.rows[row - 1].Cells[column - 1];
        }
    }

    public class Rows
    {
        private List<Row> rows;

        internal Rows(List<Row> rows)
        {
            this.rows = rows;
        }

        public Row this[int Index]
        {
            get { return this.rows[Index - 1]; }
        }

        /// <summary>
        /// Inserts an empty row, with as many cells as the row it goes before, before that row (after
        /// the last row when none is given).
        /// </summary>
        public Row Add(ref object BeforeRow)
        {
            Row before = BeforeRow as Row;
            Row row = new Row();
            foreach (Cell cell in (before ?? this.rows[this.rows.Count - 1]).Cells) row.Cells.Add(new Cell(new Paragraph()));
            this.rows.Insert(before == null ? this.rows.Count : this.rows.IndexOf(before), row);
            return row;
        }
    }

    public class Row
    {
        internal List<Cell> Cells = new List<Cell>();
    }

    public class Cell
    {
        internal Paragraph Paragraph;

        internal Cell(Paragraph paragraph)
        {
            this.Paragraph = paragraph;
        }

        public Range Range
        {
            get { return this.Paragraph.Range; }
        }
    }

    public class Paragraph
    {
        /// <summary>
        /// The text in order: strings and fields.
        /// </summary>
        internal List<object> Parts = new List<object>();

        /// <summary>
        /// Writing over a paragraph's text leaves it plain text: its fields are gone.
        /// </summary>
        public Range Range
        {
            get { return new Range(this.Text, text => this.Parts = new List<object> { text }) { Paragraph = this }; }
        }

        internal string Text()
        {
            return string.Concat(this.Parts.Select(part => part as string ?? ((Field)part).result));
        }
    }

    /// <summary>
    /// A stretch of text from Start to End (the whole text until they are set). Its font is kept on
    /// the range only: the text file written by SaveAs2 holds no formatting.
    /// </summary>
    public class Range
    {
        private Func<string> read;
        private Action<string> write;
        private int? start;
        private int? end;

        /// <summary>
        /// The paragraph the range was taken from, if any.
        /// </summary>
        internal Paragraph Paragraph;

        internal Range(Func<string> read, Action<string> write)
        {
            this.read = read;
            this.write = write;
            this.Font = new Font();
            this.Find = new Find(this);
        }

        public string Text
        {
            get { return this.read().Substring(this.Start, this.End - this.Start); }
            set
            {
                string text = this.read();
                this.write(text.Substring(0, this.Start) + value + text.Substring(this.End));
                if (this.end != null) this.end = this.Start + value.Length;
            }
        }

        public int Start
        {
            get { return this.start ?? 0; }
            set { this.start = value; }
        }

        public int End
        {
            get { return this.end ?? this.read().Length; }
            set { this.end = value; }
        }

        public Font Font { get; private set; }

        public Find Find { get; private set; }

        /// <summary>
        /// A paragraph's range (a table cell's included) holds that one paragraph.
        /// </summary>
        public Paragraphs Paragraphs
        {
            get { return new Paragraphs(this.Paragraph == null ? new List<Paragraph>() : new List<Paragraph> { this.Paragraph }); }
        }
    }

    public class Paragraphs
    {
        private List<Paragraph> paragraphs;

        internal Paragraphs(List<Paragraph> paragraphs)
        {
            this.paragraphs = paragraphs;
        }

        public Paragraph this[int Index]
        {
            get { return this.paragraphs[Index - 1]; }
        }
    }

    public class Font
    {
        public int Superscript { get; set; }
        public int Subscript { get; set; }
        public WdColor Color { get; set; }
    }

    public class Find
    {
        private Range range;

        internal Find(Range range)
        {
            this.range = range;
            this.Replacement = new Replacement();
        }

        public string Text { get; set; }

        public Replacement Replacement { get; private set; }

        /// <summary>
        /// True when the range holds Text; with wdReplaceAll, every Text in it becomes Replacement.Text.
        /// As in Word, "^^" in Text stands for a caret.
        /// </summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            string text = this.Text.Replace("^^", "^");
            bool found = this.range.Text.Contains(text);
            if (found && Replace is WdReplace.wdReplaceAll) this.range.Text = this.range.Text.Replace(text, this.Replacement.Text);
            return found;
        }
    }

    public class Replacement
    {
        public string Text { get; set; }

        /// <summary>
        /// Replacements carry no formatting here, so there is none to clear.
        /// </summary>
        public void ClearFormatting()
        { }
    }
}

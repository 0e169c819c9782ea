/*
 * Builds a report from a Word template and saves it as .docx or PDF. The ExportWord constructor
 * asks for a target file with a save dialog and opens the template in a hidden Word instance
 * through PrintWord. It then calls ExportContent to fill the document, saves it in the chosen
 * format, quits Word and opens the saved file with its associated program. PrintWord holds the
 * Word application and document and offers helpers to fill fields, insert table rows, write cells,
 * and turn caret and underscore markers in a paragraph into superscript and subscript.
 */
using FRB_BeamBending.ExportFileWord;
using FRB_BeamBending.Solutions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Word = Microsoft.Office.Interop.Word;

namespace FRB_BeamBending.ExportFileWord
{
    public partial class ExportWord
    {
        private PrintWord _printWord;
        /// <summary>
        /// These initializers read the static GeneralData and Solution members once, before the
        /// constructor body runs, so later reassignment of those statics is not seen through these
        /// fields.
        /// </summary>
        private Variables.VariableGeneral GeneralVariable = Variables.VariableGeneral.GeneralData;
        private Variables.ParameterBeam BeamData = Variables.VariableGeneral.GeneralData.BeamParameter;
        private Variables.ParameterLoad LoadData = Variables.VariableGeneral.GeneralData.LoadParameter;
        private GeneralSolution Solution = GeneralSolution.Solution;

        enum NumberTable
        {
            Geometry = 3,
            Concrete = 4,
            Steel = 5,
            FRP = 6,
            ReductionFactors = 7,
            CorrespondingMoment = 8,
        }

        /// <summary>
        /// Create new Word file
        /// </summary>
        public ExportWord(bool ChangePdf = false)
        {
            DateTime d = DateTime.Now;
            // The name is "Report (" plus a six-digit month-day-year stamp, an underscore and a
            // six-digit 24-hour time, then ")", so two exports in the same second get the same
            // default name.
            string NameReport = String.Format("Report ({0})", d.ToString("MMddyy") + "_" + d.ToString("HHmmss"));
            // The template is looked up in a Supports folder beside the running assembly.
            string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"/Supports/ExportReport.dotx";
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            // The two branches differ only in dialog title, filter and the WdSaveFormat passed to
            // SaveAs2.
            if (!ChangePdf)
            {
                dlg.Title = "Save As Docx";
                dlg.Filter = "File|*.docx";
                dlg.FileName = NameReport; // Default file name
                // ShowDialog returns a nullable bool, so both false and null count as cancel and
                // no Word instance is started.
                if (dlg.ShowDialog() == true) // Show save file dialog box
                {
                    // Passing false keeps the Word window hidden.
                    printWord = new PrintWord(path, false);
                    try
                    {
                        ExportContent();
                        printWord.doc.SaveAs2(dlg.FileName, Word.WdSaveFormat.wdFormatDocumentDefault);
                    }
                    finally
                    {
                        // Quitting in finally ends the Word process even when ExportContent or
                        // SaveAs2 throws; the exception still propagates, so the file is not
                        // opened. Changes are discarded because the only wanted copy was already
                        // written to dlg.FileName.
                        printWord.app.Quit(Word.WdSaveOptions.wdDoNotSaveChanges);
                    }
                    // UseShellExecute set to true makes the shell open the file with the program
                    // registered for its extension.
                    Process.Start(new ProcessStartInfo(dlg.FileName) { UseShellExecute = true });
                }
            }
            else
            {
                dlg.Title = "Save As Pdf";
                dlg.Filter = "File|*.pdf";
                dlg.FileName = NameReport; // Default file name
                if (dlg.ShowDialog() == true) // Show save file dialog box
                {
                    printWord = new PrintWord(path, false);
                    try
                    {
                        ExportContent();
                        // Word converts the filled document to PDF on save; the in-memory document
                        // itself is never kept.
                        printWord.doc.SaveAs2(dlg.FileName, Word.WdSaveFormat.wdFormatPDF);
                    }
                    finally
                    {
                        printWord.app.Quit(Word.WdSaveOptions.wdDoNotSaveChanges);
                    }
                    Process.Start(new ProcessStartInfo(dlg.FileName) { UseShellExecute = true });
                }
            }
        }

        public PrintWord printWord { get { return _printWord; } private set { _printWord = value; } }

        /// <summary>
        /// Determines whether the specified full file name is in use.
        /// </summary>
        /// <param name="strFullFileName">Full name of the file.</param>
        /// <returns><c>true</c> if the specified full file name is in use; otherwise, <c>false</c>.</returns>
        private bool IsFileinUse(string strFullFileName)
        {
            System.IO.FileStream fs = null;
            try
            {
                // FileShare.None makes the open fail with an IOException if any other handle is
                // open. OpenOrCreate means a path that does not exist is created as an empty file
                // and reported as not in use.
                fs = System.IO.File.Open(strFullFileName, System.IO.FileMode.OpenOrCreate,
                System.IO.FileAccess.Read, System.IO.FileShare.None);
            }
            catch (System.IO.IOException)
            {
                // Only IOException maps to true; other exceptions, such as
                // UnauthorizedAccessException, reach the caller.
                return true;
            }
            finally
            {
                if (fs != null) fs.Close();
            }
            return false;
        }

    }



    /// <summary>
    /// Contains the most common properties and methods used to print with interop Word
    /// </summary>
    public class PrintWord
    {

        private Word.Application _app;
        private Word.Document _doc;
        /// <summary>
        /// Kept as object because Documents.Add takes its template argument by ref object.
        /// </summary>
        private object pathFile;

        /// <summary>
        /// Creates a new Word application
        /// </summary>
        /// <param name="PathFile">Document path</param>
        /// <param name="CreateApp">Show Word application</param>
        public PrintWord(string PathFile, bool CreateApp)
        {
            pathFile = PathFile;
            // Every PrintWord starts its own Word process, which the owner must end with app.Quit.
            app = new Word.Application();
            app.Visible = CreateApp;
            object misValue = System.Reflection.Missing.Value;
            // Adding a document from the template path creates a new untitled document based on
            // it; Missing.Value fills the remaining optional parameters.
            doc = app.Documents.Add(ref pathFile, ref misValue, ref misValue, ref misValue);
        }

        public Word.Document doc { get { return _doc; } private set { _doc = value; } }

        public Word.Application app { get { return _app; } private set { _app = value; } }

        /// <summary>
        /// Write a value at a bookmark with specified name
        /// </summary>
        /// <param name="Values">Specify the bookmark name and the value to write</param>
        public void WriteFields(Dictionary<string, string> Values)
        {
            // Iterates from the last field down because replacing a field with text removes it
            // from doc.Fields, which would shift the indexes of later fields in a forward loop.
            for (int i = doc.Fields.Count; i >= 1; i--)
            {
                Word.Field field = doc.Fields[i];
                string codigo = field.Code.Text;
                // Takes the text between position 11 and one character before the first backslash.
                // For a code such as " MERGEFIELD Width \* MERGEFORMAT" the backslash is at 18,
                // giving Substring(11, 6) = " Width", trimmed to "Width". With no backslash the
                // untrimmed code text is used as the key.
                if (field.Code.Text.IndexOf("\\") - 12 > 0) codigo = codigo.Substring(11, field.Code.Text.IndexOf("\\") - 12).Trim();

                if (Values.ContainsKey(codigo))
                {
                    field.Select();
                    // Under Word's default ReplaceSelection setting, typing over the selected
                    // field replaces it with plain text.
                    app.Selection.TypeText(Values[codigo]);
                }
            }
        }

        /// <summary>
        /// Add new row on specified Table
        /// </summary>
        /// <param name="indexTable">Specified number of table</param>
        /// <param name="rowBefore">Specified number of row</param>
        public void AddRowTable(int indexTable, int rowBefore)
        {
            Word.Table table = doc.Tables[indexTable];
            Word.Rows rows = table.Rows;
            // Word inserts the new row above the row passed, so the row at rowBefore moves down by
            // one.
            object after = table.Rows[rowBefore];
            rows.Add(ref after);
        }

        /// <summary>
        /// Write a value at specified Table and cell
        /// </summary>
        /// <param name="Value">Value to write</param>
        /// <param name="indexTable">Number of Table</param>
        /// <param name="row">Number of row</param>
        /// <param name="column">Number of column</param>
        public void WriteTableValue(string Value, int indexTable, int row, int column)
        {
            Word.Table table = doc.Tables[indexTable];
            // Cell indexes are 1-based, and setting Range.Text replaces the whole cell content.
            table.Cell(row, column).Range.Text = Value;
        }

        /// <summary>
        /// Runs two passes over the paragraph. Each '^' starts a run, up to the nearest following
        /// space or ')' or the paragraph end, that is made superscript; then all carets are
        /// deleted. The '_' pass does the same with subscript. For example, "f^2 x" becomes "f2 x"
        /// with the 2 raised.
        /// </summary>
        public void EditTextBookmark(Word.Paragraph para)
        {
            int iInicio = 0;
            int a = 0;
            Word.Range range = para.Range;
            while (true)
            {
                range = para.Range;
                a = range.Text.IndexOf("^", iInicio);
                // A marker at index 0 also ends the loop, so it is deleted without any formatting.
                if (a <= 0)
                {
                    Word.Find find = range.Find;
                    // In Word's find syntax "^^" matches one literal caret, so this deletes every
                    // caret in the paragraph.
                    find.Text = "^^";
                    find.Replacement.ClearFormatting();
                    find.Replacement.Text = "";
                    object replace = Word.WdReplace.wdReplaceAll;
                    object missing = System.Reflection.Missing.Value;
                    find.Execute(ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref replace, ref missing, ref missing, ref missing, ref missing);
                    break;
                }

                int b = range.Text.IndexOf(" ", a);
                int c = range.Text.IndexOf(")", a);
                // The run ends at the nearer of the space or ')'. Because the search starts at a,
                // which is above 0, any match is positive, so <= 0 only means not found. The end
                // index also becomes the next search start.
                if (b <= 0 && c <= 0)
                    iInicio = range.Text.Length;
                else if (b <= 0)
                    iInicio = c;
                else if (c <= 0)
                    iInicio = b;
                else if (b <= c)
                    iInicio = b;
                else
                    iInicio = c;

                range.Start = range.Start + a;
                // Start is moved first, so End is computed from the new Start; the range covers a
                // up to iInicio, including the marker, which is removed afterwards.
                range.End = range.Start + iInicio - a;
                range.Font.Superscript = 1;
            }

            iInicio = 0;
            a = 0;
            while (true)
            {
                range = para.Range;
                a = range.Text.IndexOf("_", iInicio);
                if (a <= 0)
                {
                    Word.Find find = range.Find;
                    // '_' has no special meaning in Word find, so this deletes every underscore,
                    // including any that were not used as markers.
                    find.Text = "_";
                    find.Replacement.ClearFormatting();
                    find.Replacement.Text = "";
                    object replace = Word.WdReplace.wdReplaceAll;
                    object missing = System.Reflection.Missing.Value;
                    find.Execute(ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref replace, ref missing, ref missing, ref missing, ref missing);
                    break;
                }

                int b = range.Text.IndexOf(" ", a);
                int c = range.Text.IndexOf(")", a);
                if (b <= 0 && c <= 0)
                    iInicio = range.Text.Length;
                else if (b <= 0)
                    iInicio = c;
                else if (c <= 0)
                    iInicio = b;
                else if (b <= c)
                    iInicio = b;
                else
                    iInicio = c;

                range.Start = range.Start + a;
                range.End = range.Start + iInicio - a;
                range.Font.Subscript = 1;
            }
        }

    }

}

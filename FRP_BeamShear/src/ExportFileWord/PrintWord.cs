/*
 * Wraps Word interop for report generation. The constructor starts a Word Application and adds a
 * document based on the given template. app and doc are exposed so the caller can save the
 * document and quit Word, and the caller is responsible for doing so. Helper methods replace merge
 * fields by key, insert table rows, write and colour table cells, and turn ^ and _ markers in a
 * paragraph into superscript and subscript.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FRP_BeamShear.ExportFileWord
{
    public class PrintWord
    {
        private Application _app;
        public Application app { get { return _app; } private set { _app = value; } }

        private Document _doc;
        public Document doc { get { return _doc; } private set { _doc = value; } }

        /// <summary>
        /// This is held as an object because Documents.Add takes its template argument by ref
        /// object.
        /// </summary>
        private object pathFile;

        public PrintWord(string PathFile, bool CreateApp)
        {
            pathFile = PathFile;
            // Starts Word through its interop Application class, as the bending program does.
            // Visible follows CreateApp, so passing false keeps Word hidden.
            app = new Application();
            app.Visible = CreateApp;
            Object missing = System.Reflection.Missing.Value;
            // Missing.Value fills the optional interop parameters, so Word uses its defaults for
            // them.
            doc = app.Documents.Add(ref pathFile, ref missing, ref missing, ref missing);
        }

        public void WriteFields(Dictionary<string, string> Values)
        {
            // Typing over a selected field replaces it, which removes it from doc.Fields. Walking
            // from the last index down keeps the indexes still to be visited valid.
            for (int i = doc.Fields.Count; i >= 1; i--)
            {
                Field field = doc.Fields[i];
                string keyReplace = field.Code.Text;
                // Takes the text between index 11 and the first backslash as the key. If the
                // backslash is at 30, the key is the 18 characters from index 11, trimmed. With no
                // backslash, or one at index 12 or earlier, the whole code text is the key.
                if (field.Code.Text.IndexOf("\\") - 12 > 0) keyReplace = field.Code.Text.Substring(11, field.Code.Text.IndexOf("\\") - 12).Trim();

                // Fields whose key is not in Values are left unchanged.
                if (Values.ContainsKey(keyReplace))
                {
                    field.Select();
                    app.Selection.TypeText(Values[keyReplace]);
                }
            }
        }

        /// <summary>
        /// Inserts a new row above row rowBefore of the table at indexTable. Both are Word's
        /// 1-based indexes.
        /// </summary>
        public void AddRowTable(int indexTable, int rowBefore)
        {
            Table table = doc.Tables[indexTable];
            Rows rows = table.Rows;
            object beforeRow = table.Rows[rowBefore];
            rows.Add(ref beforeRow);
        }

        public void WriteTableValue(string Value, int indexTable, int row, int column, WdColor color = WdColor.wdColorBlack)
        {
            Table table = doc.Tables[indexTable];
            // The cell text and font colour are set separately, and the colour defaults to black.
            table.Cell(row, column).Range.Text = Value;
            table.Cell(row, column).Range.Font.Color = color;
        }

        /// <summary>
        /// Each pass rereads para.Range, finds the next "^", and superscripts the text from it up
        /// to the nearest following space or ")", or to the end if neither exists. When no caret
        /// remains, "^^" (Word's find code for a literal caret) is replaced with nothing. For
        /// example, "m^2 " superscripts "^2", and the caret is then deleted. The same steps then
        /// run for "_" with subscript.
        /// </summary>
        public void EditTextBookmark(Paragraph para)
        {
            int index = 0;

            //xử lý superscript
            while (true)
            {
                Microsoft.Office.Interop.Word.Range rg = para.Range;
                int index2 = rg.Text.IndexOf("^", index);
                // A marker at position 0 counts as not found, as does -1, and ends the pass.
                if (index2 <= 0)
                {
                    Microsoft.Office.Interop.Word.Find fd = rg.Find;
                    fd.Text = "^^";
                    fd.Replacement.ClearFormatting();
                    fd.Replacement.Text = "";
                    object replaceAll = WdReplace.wdReplaceAll;
                    object missing = System.Reflection.Missing.Value;
                    fd.Execute(
                        ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref replaceAll, ref missing, ref missing, ref missing, ref missing);
                    break;
                }

                int index3 = rg.Text.IndexOf(" ", index2);
                int index4 = rg.Text.IndexOf(")", index2);

                // index becomes the terminator position, so the next search starts after the text
                // just formatted.
                if (index3 <= 0 && index4 <= 0)
                    index = rg.Text.Length;
                else if (index3 <= 0)
                    index = index4;
                else if (index4 <= 0)
                    index = index3;
                else
                {
                    if (index3 <= index4)
                        index = index3;
                    else
                        index = index4;
                }

                // End is computed from the updated Start, so the range length is index - index2.
                // For example, a caret at 1 and a space at 3 give a range of 2 characters.
                rg.Start = rg.Start + index2;
                rg.End = rg.Start + index - index2;
                rg.Font.Superscript = 1;
            }

            index = 0;

            //xử lý subscipt
            while (true)
            {
                // Carets are already removed here, so the underscore positions are taken from the
                // updated text.
                Microsoft.Office.Interop.Word.Range rg = para.Range;
                int index2 = rg.Text.IndexOf("_", index);
                if (index2 <= 0)
                {
                    Microsoft.Office.Interop.Word.Find fd = rg.Find;
                    fd.Text = "_";
                    fd.Replacement.ClearFormatting();
                    fd.Replacement.Text = "";
                    object replaceAll = WdReplace.wdReplaceAll;
                    object missing = System.Reflection.Missing.Value;
                    fd.Execute(
                        ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref replaceAll, ref missing, ref missing, ref missing, ref missing);
                    break;
                }

                int index3 = rg.Text.IndexOf(" ", index2);
                int index4 = rg.Text.IndexOf(")", index2);

                if (index3 <= 0 && index4 <= 0)
                    index = rg.Text.Length;
                else if (index3 <= 0)
                    index = index4;
                else if (index4 <= 0)
                    index = index3;
                else
                {
                    if (index3 <= index4)
                        index = index3;
                    else
                        index = index4;
                }

                rg.Start = rg.Start + index2;
                rg.End = rg.Start + index - index2;
                rg.Font.Subscript = 1;
            }
        }
    }
}

/*
 * Builds a four-section engineering report for a strengthened beam as an A4 PDF using iTextSharp.
 * CreatePDF asks the user for a file path and opens a document. It fills the document from four
 * builder methods, which read the shared beam, load and solution data and return ArrayLists of
 * paragraphs, lists and tables; addPdfDoc writes each list in order. The nested ITextEvents
 * handler draws a project-information header, a contact footer and a "Page N of M" counter on
 * every page, and fills in M only when the document closes. The helpers phrase, pdfCell, pdfTab
 * and para build the subscripted symbols and the five-column label/value tables that sections 2 to
 * 4 share.
 */
using FRB_BeamBending.Solutions;
using FRB_BeamBending.Variables;
using static FRP_Beam.VariablesConstant;
using iTextSharp.text;
using iTextSharp.text.pdf;

using System;
using System.Collections;
using System.Reflection;

using static FRB_BeamBending.Variables.VariableGeneral;

namespace FRB_BeamBending.ExportFilePDF
{
    /// <summary>
    /// These fields are assigned from the shared static data when an instance is created, and they
    /// are the only inputs that the four section builders read.
    /// </summary>
    public class PDFCreator
    {
        /// <summary>
        /// Supplies DesignStandard, which chooses the reference list printed in section 1.
        /// </summary>
        VariableGeneral GeneralVariable = GeneralData;
        /// <summary>
        /// Geometry and material inputs for section 2. Lengths such as h and b are multiplied by
        /// 1000 when shown in a millimetre column.
        /// </summary>
        ParameterBeam BeamData = GeneralData.BeamParameter;
        /// <summary>
        /// Supplies the moments and load factors listed in section 3.
        /// </summary>
        ParameterLoad LoadData = GeneralData.LoadParameter;
        /// <summary>
        /// Supplies the calculated results for section 4: the failure-mode strings in PresentResult
        /// and the capacities and stresses in Standard.Case.
        /// </summary>
        GeneralSolution Solution = GeneralSolution.Solution;

        /// <summary>
        /// Shows a save dialog, then writes the report to the chosen path. The order of steps is
        /// fixed: attach the writer and page handler, open the document, add the content, then
        /// close. Close fires OnCloseDocument, which stamps the total page count. An exception
        /// inside the writing block is stored as text rather than rethrown. The partly written file
        /// is then deleted and the message is shown, so the caller never sees an exception from
        /// that block.
        /// </summary>
        public void CreatePDF()
        {
            DateTime time = DateTime.Now;


            // Suggests a default name of the form "Report (MMddyy_HHmmss).pdf" built from the
            // current local time, so exports made in different seconds get different suggestions.
            string PathFile = string.Format("Report ({0}).pdf", time.ToString("MMddyy") + "_" + time.ToString("HHmmss"));



            string nameAndPath = PathFile;
            // Uses the Microsoft.Win32 dialog. The filter limits the listing to .pdf files, and
            // the suggested name is prefilled.
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Filter = "PDF|*.pdf";
            dlg.Title = "Save file...";
            dlg.FileName = nameAndPath;
            // ShowDialog returns a nullable bool, so comparing with true treats both Cancel
            // (false) and null as "do not save".
            if (dlg.ShowDialog() == true && dlg.FileName != null)
            {
                nameAndPath = dlg.FileName;
                // Stays null on success. A non-null value after the using blocks marks a failed
                // export.
                string exportError = null;
                //createFile
                using (System.IO.FileStream stream = new System.IO.FileStream(nameAndPath, System.IO.FileMode.Create))
                {
                    //size paper PDF
                    using (Document pdfDoc = new Document(PageSize.A4, 70, 40, 80, 90))
                    {
                        try
                        {
                            // The writer is bound to the document and stream, and the page handler
                            // is attached, before pdfDoc.Open. This lets the handler's
                            // OnOpenDocument prepare the font and templates that OnEndPage later
                            // draws with.
                            PdfWriter writer = PdfWriter.GetInstance(pdfDoc, stream);
                            // A new handler is created for each export, so its templates and the
                            // Information it reads belong to this document alone.
                            ITextEvents PageEventHandler = new ITextEvents();
                            writer.PageEvent = PageEventHandler;

                            pdfDoc.Open();

                            // Loads a Unicode TrueType font from the Windows Fonts folder with
                            // Identity-H encoding. This lets the body text show characters beyond
                            // a single-byte code page, such as ϕ, γ, ε and the superscripts used
                            // in sections 2 and 4. If the file cannot be read, CreateFont throws
                            // and the catch below records the error.
                            string fontpath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "ARIALUNI.TTF");
                            BaseFont bfUnicode = BaseFont.CreateFont(fontpath, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                            //Font Normal 10
                            Font fontNormal = new Font(bfUnicode, 10, Font.NORMAL);
                            //Font Bold
                            Font fontBold = new Font(bfUnicode, 10, Font.BOLD);

                            //add paragrah in page I
                            addPdfDoc(pdfDoc, arrListParaI(fontNormal, fontBold));

                            pdfDoc.NewPage();

                            //add paragrah in page II
                            addPdfDoc(pdfDoc, arrListParaII(fontNormal, fontBold));

                            // Section 3 starts on its own page after section 2.
                            pdfDoc.NewPage();

                            //add paragrah in page III and IV (link III with IV)
                            addPdfDoc(pdfDoc, arrListParaIII(fontNormal, fontBold));
                            // There is no NewPage between sections 3 and 4, so section 4 continues
                            // directly after section 3 and flows onto later pages as needed.
                            addPdfDoc(pdfDoc, arrListParaIV(fontNormal, fontBold));

                            // Close finishes the last page, which triggers OnEndPage for it, and
                            // then calls OnCloseDocument to write the final page total into the
                            // footer template.
                            pdfDoc.Close();
                        }
                        catch (Exception ex) { exportError = ex.Message; }
                        finally
                        {
                        }
                    }
                }
                // This check runs after both using blocks have disposed the stream and document.
                // The file handle is therefore released before File.Delete removes the partial
                // report.
                if (exportError != null)
                {
                    System.IO.File.Delete(nameAndPath);
                    // The dialog shows a fixed lead sentence followed by the captured exception
                    // message.
                    System.Windows.MessageBox.Show("The report could not be created.\n" + exportError, "Save file...");
                }
            }
        }

        #region //public class ITextEvents
        /// <summary>
        /// Page-event handler that paints fixed content outside the flowing body on each page.
        /// OnOpenDocument prepares a base font and templates. OnEndPage draws the header table,
        /// footer table, two red rules and the "Page N of" text. OnCloseDocument writes the final
        /// total into the template placed after that text.
        /// </summary>
        public class ITextEvents : PdfPageEventHelper
        {
            //this objects receive datas
            Information InformationData = VariableGeneral.GeneralData.Information;

            /// <summary>
            /// Single-byte Helvetica used for the page-counter text and the template digits. It is
            /// assigned in OnOpenDocument, and OnEndPage measures and draws with it.
            /// </summary>
            BaseFont bf = null;
            DateTime PrintTime = DateTime.Now;
            /// <summary>
            /// The writer's direct content layer, assigned when the document opens. The rule lines
            /// and counter text in OnEndPage are drawn on it.
            /// </summary>
            PdfContentByte cb;
            /// <summary>
            /// Templates can be placed on a page before their content exists. footerTemplate is
            /// added beside the counter on every page and is only filled in OnCloseDocument.
            /// </summary>
            PdfTemplate headerTemplate, footerTemplate;
            private string _header;


            #region Properties
            public string Header
            {
                get { return _header; }
                set { _header = value; }
            }
            #endregion

            /// <summary>
            /// Runs when the document opens, before any page content is written. The templates are
            /// created from the writer's direct content, which is why this setup happens here
            /// rather than in the constructor.
            /// </summary>
            public override void OnOpenDocument(PdfWriter writer, Document document)
            {
                try
                {
                    PrintTime = DateTime.Now;
                    // Built-in Helvetica in Windows-1252 encoding, not embedded. This covers the
                    // ASCII text and digits that the counter needs.
                    bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
                    cb = writer.DirectContent;
                    // A template's size only bounds what it can show. The digits are drawn at its
                    // origin (0,0), which lands at the point where the template is added.
                    headerTemplate = cb.CreateTemplate(100, 100);
                    footerTemplate = cb.CreateTemplate(50, 50);
                }
                catch (DocumentException)
                {
                }
                catch (System.IO.IOException)
                {
                }
            }

            /// <summary>
            /// Called for every finished page, including the last one during Close. The header and
            /// footer tables are rebuilt each time and written at absolute coordinates with
            /// WriteSelectedRows. As a result, they take no space from the document's flowing
            /// content and do not push it down.
            /// </summary>
            public override void OnEndPage(PdfWriter writer, Document document)
            {
                base.OnEndPage(writer, document);

                //Font NormalFront 8
                Font normalFont = new Font(Font.HELVETICA, 8, Font.NORMAL, BaseColor.Black);
                //Font BoldFont 8
                Font fontBold = new Font(Font.HELVETICA, 8, Font.BOLD, BaseColor.Black);


                #region Head Page
                //Create Table Table number Column is 6 -> set Width Cell
                PdfPTable tableHead = new PdfPTable(6);
                // Sets the width between the margins. On A4, which is 595 pt wide, with left and
                // right margins of 70 and 40, this is 485 pt.
                tableHead.TotalWidth = document.PageSize.Width - (document.LeftMargin + document.RightMargin);
                tableHead.WidthPercentage = 70;
                // Three fixed 50 pt label columns alternate with three equal value columns that
                // share the rest. On A4 each value column is (485 - 150) / 3 ≈ 111.67 pt, so the
                // six widths add up to TotalWidth.
                float[] widths = new float[] { 50f, (tableHead.TotalWidth - 150) / 3, 50f, (tableHead.TotalWidth - 150) / 3, 50f, (tableHead.TotalWidth - 150) / 3 };
                tableHead.SetWidths(widths);

                //Add number to Cell
                PdfPCell[] pdfHeadCell = new PdfPCell[13];
                // Thirteen cells fill three rows. Cell 0 spans all six columns as the title. Cells
                // 1–12 form two rows of three label/value pairs: PROJECT, EDITOR, REMARK, then
                // COMPANY, MEMBER, DATE.
                for (int i = 0; i <= pdfHeadCell.GetUpperBound(0); i++)
                {
                    pdfHeadCell[i] = new PdfPCell();
                    if (i == 0) pdfHeadCell[i].Colspan = 6;
                    // Unlike the footer, every header cell has all four borders, so the header
                    // prints as a boxed grid.
                    pdfHeadCell[i].Border = PdfPCell.BOTTOM_BORDER | PdfPCell.RIGHT_BORDER | PdfPCell.LEFT_BORDER | PdfPCell.TOP_BORDER;
                    pdfHeadCell[i].BorderColor = BaseColor.Black;
                    pdfHeadCell[i].VerticalAlignment = PdfPCell.ALIGN_MIDDLE;

                    // Only the spanning title is centred. Every label and value cell is
                    // left-aligned.
                    if (i == 0) pdfHeadCell[i].HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    else pdfHeadCell[i].HorizontalAlignment = PdfPCell.ALIGN_LEFT;

                    #region //Fill In the Cell
                    // Odd indices are bold labels on a light grey background. Even indices from 2
                    // to 12 are values in the normal 8 pt font with 3 pt left padding.
                    if (i == 0)
                    {
                        string word = "INFORMATION OF PROJECT";
                        Phrase phrase = new Phrase(word, fontBold);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].BackgroundColor = BaseColor.LightGray;
                        // FixedHeight 14 is set on the title and on the first label of each data
                        // row (cells 1 and 7).
                        pdfHeadCell[i].FixedHeight = 14;
                    }
                    else if (i == 1)
                    {
                        string word = "PROJECT";
                        Phrase phrase = new Phrase(word, fontBold);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].BackgroundColor = BaseColor.LightGray;
                        pdfHeadCell[i].FixedHeight = 14;
                    }
                    else if (i == 2)
                    {
                        // Values come from the Information object that was read when this handler
                        // was constructed, so edits made after that point are not seen by this
                        // export.
                        string word = InformationData.Project;
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].PaddingLeft = 3;
                    }
                    else if (i == 3)
                    {
                        string word = "EDITOR";
                        Phrase phrase = new Phrase(word, fontBold);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].BackgroundColor = BaseColor.LightGray;
                    }
                    else if (i == 4)
                    {
                        string word = InformationData.Name;
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].PaddingLeft = 3;
                    }
                    else if (i == 5)
                    {
                        string word = "REMARK";
                        Phrase phrase = new Phrase(word, fontBold);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].BackgroundColor = BaseColor.LightGray;
                    }
                    else if (i == 6)
                    {
                        // The REMARK value cell always holds an empty phrase, so that box prints
                        // blank.
                        string word = "";
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].PaddingLeft = 3;
                    }
                    else if (i == 7)
                    {
                        string word = "COMPANY";
                        Phrase phrase = new Phrase(word, fontBold);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].BackgroundColor = BaseColor.LightGray;
                        pdfHeadCell[i].FixedHeight = 14;
                    }
                    else if (i == 8)
                    {
                        string word = InformationData.Company;
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].PaddingLeft = 3;
                    }
                    else if (i == 9)
                    {
                        string word = "MEMBER";
                        Phrase phrase = new Phrase(word, fontBold);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].BackgroundColor = BaseColor.LightGray;
                    }
                    else if (i == 10)
                    {
                        string word = InformationData.Member;
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].PaddingLeft = 3;
                    }
                    else if (i == 11)
                    {
                        string word = "DATE";
                        Phrase phrase = new Phrase(word, fontBold);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].BackgroundColor = BaseColor.LightGray;
                    }
                    else
                    {
                        // The final else handles only i == 12, the DATE value, because the loop
                        // stops at index 12.
                        string word = InformationData.Date;
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfHeadCell[i].Phrase = phrase;
                        pdfHeadCell[i].PaddingLeft = 3;
                    }
                    #endregion
                    // Cells are added in index order, and each row fills left to right. The
                    // colspan of 6 on cell 0 makes it occupy the whole first row.
                    tableHead.AddCell(pdfHeadCell[i]);
                }

                //draw line
                tableHead.WriteSelectedRows(0, -1, 70, document.PageSize.Height - 20, writer.DirectContent);
                // The table was written with its top at PageSize.Height - 20 (822 on A4) and its
                // left edge at x = 70, which equals the left margin. Its bottom is therefore at
                // Height - 20 - TotalHeight, and this red rule is drawn 10 pt lower, running from
                // margin to margin.
                cb.MoveTo(document.LeftMargin, document.PageSize.Height - tableHead.TotalHeight - 20 - 10);
                cb.LineTo(document.PageSize.Width - document.RightMargin, document.PageSize.Height - tableHead.TotalHeight - 20 - 10);
                // Colour and width are set before Stroke, which paints the path built by MoveTo
                // and LineTo.
                cb.SetColorStroke(BaseColor.Red);
                cb.SetLineWidth(1.5f);
                cb.Stroke();
                #endregion


                #region Foot Page
                //Create Table Table number Column is 7 -> set Width Cell
                PdfPTable tableFoot = new PdfPTable(7);
                // The footer table spans the same 485 pt between the margins as the header.
                tableFoot.TotalWidth = document.PageSize.Width - (document.LeftMargin + document.RightMargin);
                tableFoot.WidthPercentage = 70;
                // Six fixed columns (75, 25, 8, 100, 30 and 8, totalling 246) plus a last column
                // that takes the rest. On A4 the last column is 485 - 246 = 239 pt.
                float[] widthsFoot = new float[] { 75f, 25f, 8f, 100f, 30f, 8f, tableFoot.TotalWidth - (75 + 25 + 8 + 100 + 30 + 8) };
                tableFoot.SetWidths(widthsFoot);

                PdfPCell[] pdfFootCell = new PdfPCell[16];
                for (int i = 0; i <= pdfFootCell.GetUpperBound(0); i++)
                {
                    pdfFootCell[i] = new PdfPCell();
                    if (i == 0) pdfFootCell[i].Rowspan = 5;
                    else if (i == 1 || i == 2 || i == 15) pdfFootCell[i].Colspan = 6;
                    // The footer cells have no borders. The only drawn element besides text is the
                    // red rule added below.
                    pdfFootCell[i].Border = PdfPCell.NO_BORDER;
                    // Bottom alignment keeps short text in a cell on the lower edge when its row
                    // is taller than the text.
                    pdfFootCell[i].VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
                    if (i == 0) pdfFootCell[i].HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                    else pdfFootCell[i].HorizontalAlignment = PdfPCell.ALIGN_LEFT;

                    if (i == 0)
                    {
                        // Loads the logo from a Supports/Image folder beside the executing
                        // assembly. The image is reloaded at every page end, so a missing file
                        // throws from inside OnEndPage.
                        Image image = Image.GetInstance(new Uri(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"/Supports/Image/LogoOfObvitra.jpg"));
                        pdfFootCell[i].Image = image;
                        // The 70 pt fixed height applies to the logo cell, which spans the five
                        // footer rows.
                        pdfFootCell[i].FixedHeight = 70;
                    }
                    else if (i == 1)
                    {
                        string word = "ObviTra System Sdn Bhd";
                        // The name line uses 10 pt bold red Helvetica, larger than the 8 pt used
                        // elsewhere in the footer. It sits in an 18 pt fixed-height cell.
                        Font fontNormal = new Font(Font.HELVETICA, 10, Font.BOLD, BaseColor.Red);
                        Phrase phrase = new Phrase(word, fontNormal);
                        pdfFootCell[i].Phrase = phrase;
                        pdfFootCell[i].FixedHeight = 18;
                    }
                    else if (i == 2)
                    {
                        string word = "1 Example Road, Example Park, 00000 Example City";
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfFootCell[i].Phrase = phrase;
                    }
                    else if (i == 4 || i == 7 || i == 10 || i == 13)
                    {
                        // Cells 4, 7, 10 and 13 fall in the two 8 pt colon columns that separate
                        // each footer label from its value.
                        string word = ":";
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfFootCell[i].Phrase = phrase;
                    }
                    else if (i == 3)
                    {
                        string word = "Tel";
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfFootCell[i].Phrase = phrase;
                    }
                    else if (i == 5)
                    {
                        string word = "+00-0-5550100";
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfFootCell[i].Phrase = phrase;
                    }
                    else if (i == 6)
                    {
                        string word = "Http";
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfFootCell[i].Phrase = phrase;
                    }
                    else if (i == 8)
                    {
                        string word = "www.obvitra.example";
                        // The web and email values are styled as blue underlined text only. No
                        // link action is attached to them.
                        Font fontColor = new Font(Font.HELVETICA, 8, Font.UNDERLINE, BaseColor.Blue);
                        Phrase phrase = new Phrase(word, fontColor);
                        pdfFootCell[i].Phrase = phrase;
                    }
                    else if (i == 9)
                    {
                        string word = "Fax";
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfFootCell[i].Phrase = phrase;
                    }
                    else if (i == 11)
                    {
                        string word = "+00-0-5550199";
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfFootCell[i].Phrase = phrase;
                    }
                    else if (i == 12)
                    {
                        string word = "Email";
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfFootCell[i].Phrase = phrase;
                    }
                    else if (i == 14)
                    {
                        string word = "info@obvitra.example";
                        Font fontColor = new Font(Font.HELVETICA, 8, Font.UNDERLINE, BaseColor.Blue);
                        Phrase phrase = new Phrase(word, fontColor);
                        pdfFootCell[i].Phrase = phrase;
                    }
                    else if (i == 15)
                    {
                        string word = "Copyright © ObviTra System Sdn.Bhd.";
                        Phrase phrase = new Phrase(word, normalFont);
                        pdfFootCell[i].Phrase = phrase;
                    }
                    tableFoot.AddCell(pdfFootCell[i]);
                }
                // The table is written with its top edge TotalHeight + 20 above the page bottom.
                // This puts its bottom edge 20 pt above the page edge, however tall the rows turn
                // out.
                tableFoot.WriteSelectedRows(0, -1, document.LeftMargin, document.PageSize.GetBottom(tableFoot.TotalHeight + 20), writer.DirectContent);


                //tale number page  
                //pdfPCell count page
                string text = "Page " + writer.PageNumber + " of ";
                // Measures "Page N of " in the 8 pt font. The width is used to end the text 50 pt
                // from the right page edge and to place the total immediately after it. Example on
                // A4, where the right edge is 595: if len is 36, the text starts at 595 - 86 = 509
                // and the template is added at 509 + 36 = 545.
                float len = bf.GetWidthPoint(text, 8);
                // Text operators on the direct content must sit between BeginText and EndText,
                // with a font set before ShowText.
                cb.BeginText();
                cb.SetFontAndSize(bf, 8);
                cb.SetTextMatrix(document.PageSize.GetRight(len + 40 + 10), document.PageSize.GetBottom(20));
                cb.ShowText(text);
                cb.EndText();
                // The same footerTemplate object is placed on every page. Its digits are written
                // once, at close, so every page shows the same final total.
                cb.AddTemplate(footerTemplate, document.PageSize.GetRight(len + 40 + 10) + len, document.PageSize.GetBottom(20));


                // This red rule lies 3 pt below the footer table's top edge. It starts 2 pt to the
                // right of the logo column (the column's absolute width plus the left margin), so
                // it runs from beside the logo to the right margin without crossing the logo.
                cb.MoveTo(tableFoot.AbsoluteWidths[0] + document.LeftMargin + 2, document.PageSize.GetBottom(tableFoot.TotalHeight + 17));
                cb.LineTo(document.PageSize.Width - document.RightMargin, document.PageSize.GetBottom(tableFoot.TotalHeight + 17));
                cb.SetColorStroke(BaseColor.Red);
                cb.SetLineWidth(1.5f);
                cb.Stroke();
                #endregion
            }

            /// <summary>
            /// At close, writer.PageNumber is one past the number of pages written, so the total is
            /// PageNumber - 1. It is rendered into the footer template, which updates every page
            /// where that template was added.
            /// </summary>
            public override void OnCloseDocument(PdfWriter writer, Document document)
            {
                // The base call comes first. The templates are then written while the writer is
                // still open, so their content is emitted with the file.
                base.OnCloseDocument(writer, document);

                // The text block in each template is drawn at the template's own origin, which
                // lines up with where the template was placed on the page. headerTemplate receives
                // the same total as footerTemplate.
                headerTemplate.BeginText();
                headerTemplate.SetFontAndSize(bf, 8);
                headerTemplate.SetTextMatrix(0, 0);
                headerTemplate.ShowText((writer.PageNumber - 1).ToString());
                headerTemplate.EndText();

                footerTemplate.BeginText();
                footerTemplate.SetFontAndSize(bf, 8);
                footerTemplate.SetTextMatrix(0, 0);
                footerTemplate.ShowText((writer.PageNumber - 1).ToString());
                footerTemplate.EndText();

            }
        }
        #endregion

        #region //Add pdf Document Paragraph
        /// <summary>
        /// Add Paragraph to pdf
        /// </summary>
        /// <param name="pdfDoc">The PDF Document</param>
        /// <param name="arrListPara">Array list Input Paragraph</param>
        void addPdfDoc(Document pdfDoc, ArrayList arrListPara)
        {
            // Walks the prepared list in order and dispatches on runtime type. Lists and tables
            // are added as they are. Any other element is cast to Paragraph and justified before
            // it is added, which includes the section tables that para wrapped in a Paragraph.
            for (int i = 0; i < arrListPara.Count; i++)
            {
                if (arrListPara[i] is List)
                    pdfDoc.Add(arrListPara[i] as List);
                else if (arrListPara[i] is PdfPTable)
                    pdfDoc.Add(arrListPara[i] as PdfPTable);
                else
                {
                    (arrListPara[i] as Paragraph).Alignment = Element.ALIGN_JUSTIFIED;
                    pdfDoc.Add(arrListPara[i] as Paragraph);
                }
            }
        }
        #endregion

        #region //ArrayList<Paragraph> Add to PDF Document Page I
        /// <summary>
        /// Builds section 1: a heading, the chosen design standard, a bulleted reference list whose
        /// contents depend on that standard (TR55, FIB or any other value), a country line, and a
        /// blank spacer paragraph.
        /// </summary>
        ArrayList arrListParaI(Font fontNormal, Font fontBold)
        {
            ArrayList arrListPara = new ArrayList();
            #region //Conditions
            arrListPara.Add(new Paragraph("1. DESIGN CRITERIA AND REGULATIONS:", fontBold));

            // The standard value is joined to the text through its ToString result.
            arrListPara.Add(new Paragraph("Design standard: " + GeneralVariable.DesignStandard, fontNormal));
            if (GeneralVariable.DesignStandard == DesignStandard.NameStandard.TR55)
            {
                // List(false, 10) is an unnumbered list with a 10 pt symbol indent. In the TR55
                // branch the list lands at index 2, after the heading and the standard line. The
                // other branches add an introductory paragraph first, so their list sits at index
                // 3. The casts below rely on these positions, so inserting an element earlier
                // would shift them.
                arrListPara.Add(new List(false, 10));
                (arrListPara[2] as List).SetListSymbol("•");
                (arrListPara[2] as List).IndentationLeft = 20;
                ListItem[] listItems = new ListItem[] {
                    new ListItem("Concrete Society Technical Report No. 55(TR 55): design guidance for strengthening concrete structures using fibre composite materials, Edition 2000.", fontNormal),
                    new ListItem("EN 1992-1-1. Eurocode 2: Design of concrete structures - Part 1-1: General rules and rules for buildings.", fontNormal)};

                // ListItem derives from Paragraph, so the cast succeeds. Each item can be
                // justified before it joins the list.
                for (int i = 0; i < listItems.Length; i++)
                {                    
                    (listItems[i] as Paragraph).Alignment = Element.ALIGN_JUSTIFIED;
                    (arrListPara[2] as List).Add(listItems[i]);
                }
            }
            else if (GeneralVariable.DesignStandard == DesignStandard.NameStandard.FIB)
            {
                // In the FIB branch the introductory paragraph takes index 2, which pushes the
                // list to index 3.
                arrListPara.Add(new Paragraph("Comply with provisions of the following codes, specifications and standards, except as otherwise indicated. Standard specifications of the applicable societies, manufacturer’s associations and agencies shall include the latest issues of the specifications." +
                    "The Contractor shall have the following references and shall be familiar with the reference contents.", fontNormal));
                arrListPara.Add(new List(false, 10));
                (arrListPara[3] as List).SetListSymbol("•");
                (arrListPara[3] as List).IndentationLeft = 20;
                ListItem[] listItems = new ListItem[] {
                    new ListItem("The design format of the CEB-FIP Model Code and Eurocode2.", fontNormal),
                    new ListItem("Technical report on the design and use of externally bonded fibre reinforced polymer reinforcement (FRP EBR) for reinforced concrete structures prepared by a working party of the Task Group 9.3 FRP (Fibre Reinforced Polymer) reinforcement for concrete structures.", fontNormal),
                    new ListItem("EBR FRP strengthening of RC structures – proposal of design approach tailored for polish reality” - Marcin GÓRSKI &  Rafał KRZYWOŃ - The Silesian University of Technology.", fontNormal)
                };

                for (int i = 0; i < listItems.Length; i++)
                {
                    (listItems[i] as Paragraph).Alignment = Element.ALIGN_JUSTIFIED;
                    (arrListPara[3] as List).Add(listItems[i]);
                }
            }
            else
            {
                // Any standard other than TR55 or FIB takes this branch. Its introduction also
                // occupies index 2, so its list is at index 3.
                arrListPara.Add(new Paragraph("Comply with provisions of the following codes, specifications and standards, except as otherwise indicated. Standard specifications of the applicable societies, Manufacturer’s associations and agencies shall include the latest issues of the specifications." +
                    " The Contractor shall have the following references and shall be familiar with the reference contents.", fontNormal));
                arrListPara.Add(new List(false, 10));
                (arrListPara[3] as List).SetListSymbol("•");
                (arrListPara[3] as List).IndentationLeft = 20;
                ListItem[] listItems = new ListItem[] {
                    new ListItem("Guide for the Design and Construction of Externally Bonded FRP Systems for Strengthening Concrete Structures (ACI 440.2R-08).", fontNormal),
                    new ListItem("Building Code Requirements for Structural Concrete (ACI 318-05).", fontNormal)};

                for (int i = 0; i < listItems.Length; i++)
                {
                    (listItems[i] as Paragraph).Alignment = Element.ALIGN_JUSTIFIED;
                    (arrListPara[3] as List).Add(listItems[i]);
                }
            }

            arrListPara.Add(new Paragraph("Country: Malaysia", fontNormal));

            // A paragraph holding a single space acts as a blank line after the section.
            arrListPara.Add(new Paragraph(" ", fontNormal));
            #endregion
            return arrListPara;
        }
        #endregion

        #region //ArrayList<Paragraph> Add to PDF Document Page II
        /// <summary>
        /// Builds section 2 as five subsections, each a bold heading followed by a five-column
        /// table wrapped in an indented paragraph. Every table row uses column 0 for the label, 1
        /// for the symbol, 2 for the colon (prefilled by pdfCell), 3 for the value and 4 for the
        /// unit. The cell for row r and column c is therefore at index r * 5 + c; for example, (1 *
        /// 5) + 3 = 8 is the width value.
        /// </summary>
        ArrayList arrListParaII(Font fontNormal, Font fontBold)
        {
            ArrayList arrListPara = new ArrayList();
            //Page II

            #region //Conditions

            arrListPara.Add(new Paragraph("2. CALCULATION ASSUMTIONS:", fontBold));

            #region 2.1 Geometry:
            arrListPara.Add(new Paragraph("2.1 Geometry:", fontBold));

            // 10 cells make two rows: height and width.
            PdfPCell[] pdfCell2_1 = pdfCell(10, fontNormal);
            pdfCell2_1[(0 * 5) + 0].Phrase.Add("Height");
            pdfCell2_1[(0 * 5) + 1].Phrase.Add("(h)");
            // h is multiplied by 1000 for the millimetre column; for example, 0.5 prints as 500.
            // G15 limits the output to 15 significant digits, which drops a floating-point tail
            // that the product may carry.
            pdfCell2_1[(0 * 5) + 3].Phrase.Add((BeamData.h * 1000).ToString("G15"));
            pdfCell2_1[(0 * 5) + 4].Phrase.Add("(mm)");

            pdfCell2_1[(1 * 5) + 0].Phrase.Add("Width");
            pdfCell2_1[(1 * 5) + 1].Phrase.Add("(b)");
            pdfCell2_1[(1 * 5) + 3].Phrase.Add((BeamData.b * 1000).ToString("G15"));
            pdfCell2_1[(1 * 5) + 4].Phrase.Add("(mm)");


            // Column widths of 50 + 30 + 10 + 50 + 40 make a 180 pt table.
            PdfPTable tab2_1 = pdfTab(pdfCell2_1, 50, 30, 10, 50, 40);
            Paragraph par2_1 = para(tab2_1, 20);
            arrListPara.Add(par2_1);
            #endregion

            #region 2.2 Concrete:

            arrListPara.Add(new Paragraph("2.2 Concrete:", fontBold));

            // 20 cells make four rows: strength class, fck, cylinder strength and cube strength.
            PdfPCell[] pdfCell2_2 = pdfCell(20, fontNormal);
            pdfCell2_2[(0 * 5) + 0].Phrase.Add("Concrete strength class");
            pdfCell2_2[(0 * 5) + 1].Phrase.Add("");
            pdfCell2_2[(0 * 5) + 3].Phrase.Add(BeamData.Concrete.Class);
            pdfCell2_2[(0 * 5) + 4].Phrase.Add("");

            pdfCell2_2[(1 * 5) + 0].Phrase.Add("Concrete strength");
            // phrase("f", "ck", 1, 0, true) renders as "(f" followed by a small lowered "ck" and
            // ")".
            pdfCell2_2[(1 * 5) + 1].Phrase.Add(phrase("f", "ck", 1, 0, true));
            pdfCell2_2[(1 * 5) + 3].Phrase.Add(BeamData.Concrete.fck.ToString());
            pdfCell2_2[(1 * 5) + 4].Phrase.Add("(Mpa)");

            pdfCell2_2[(2 * 5) + 0].Phrase.Add("Characteristic cylinder strength");
            pdfCell2_2[(2 * 5) + 1].Phrase.Add(phrase("f", "ck,cylinder", 1, 0, true));
            pdfCell2_2[(2 * 5) + 3].Phrase.Add(BeamData.Concrete.fck.ToString());
            pdfCell2_2[(2 * 5) + 4].Phrase.Add("(Mpa)");

            pdfCell2_2[(3 * 5) + 0].Phrase.Add("Characteristic cube strength");
            pdfCell2_2[(3 * 5) + 1].Phrase.Add(phrase("f", "ck,cube", 1, 0, true));
            pdfCell2_2[(3 * 5) + 3].Phrase.Add(BeamData.Concrete.fckcube.ToString());
            pdfCell2_2[(3 * 5) + 4].Phrase.Add("(Mpa)");

            PdfPTable tab2_2 = pdfTab(pdfCell2_2, 175, 50, 10, 50, 40);
            Paragraph par2_2 = para(tab2_2, 20);
            arrListPara.Add(par2_2);
            #endregion

            #region 2.3 Reinforcing Steel:
            arrListPara.Add(new Paragraph("2.3 Reinforcing Steel:", fontBold));

            // 70 cells make 14 rows. The loop steps by 5, so i is the first cell index of each
            // row, and each branch fills the row that starts at i.
            PdfPCell[] pdfCell2_3 = pdfCell(70, fontNormal);
            for (int i = 0; i < pdfCell2_3.Length; i += 5)
            {
                if (i == 0)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Reinforcing steel class");
                    pdfCell2_3[(i) + 1].Phrase.Add("");
                    pdfCell2_3[(i) + 3].Phrase.Add(BeamData.Steel.Material.Class);
                    pdfCell2_3[(i) + 4].Phrase.Add("");
                }
                else if (i == 5)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Elastic module");
                    pdfCell2_3[(i) + 1].Phrase.Add(phrase("E", "s", 1, 0, true));
                    pdfCell2_3[(i) + 3].Phrase.Add(BeamData.Steel.Material.Es.ToString());
                    pdfCell2_3[(i) + 4].Phrase.Add("Gpa");
                }
                else if (i == 10)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Characteristic yield stress");
                    pdfCell2_3[(i) + 1].Phrase.Add(phrase("f", "yk", 1, 0, true));
                    pdfCell2_3[(i) + 3].Phrase.Add(BeamData.Steel.Material.fyk.ToString());
                    pdfCell2_3[(i) + 4].Phrase.Add("Mpa");
                }
                else if (i == 15)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Characteristic tensile stress");
                    pdfCell2_3[(i) + 1].Phrase.Add(phrase("f", "tkc", 1, 0, true));
                    pdfCell2_3[(i) + 3].Phrase.Add(BeamData.Steel.Material.ftkc.ToString());
                    pdfCell2_3[(i) + 4].Phrase.Add("Mpa");
                }
                else if (i == 20)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Bottom Steel Bars");
                    pdfCell2_3[(i) + 1].Phrase.Add("");
                    // Clearing the prefilled colon turns this row into a sub-heading with no
                    // separator.
                    pdfCell2_3[(i) + 2].Phrase.Clear();
                    pdfCell2_3[(i) + 3].Phrase.Add("");
                    pdfCell2_3[(i) + 4].Phrase.Add("");
                }
                else if (i == 25)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Number and diameter of steel bars");
                    pdfCell2_3[(i) + 1].Phrase.Add("(n x ϕ)");
                    int[] n_1 = { BeamData.Steel.ParameterAs1.n1, BeamData.Steel.ParameterAs1.n2, BeamData.Steel.ParameterAs1.n3, BeamData.Steel.ParameterAs1.n4 };
                    int[] dia_1 = { BeamData.Steel.ParameterAs1.Dia1, BeamData.Steel.ParameterAs1.Dia2, BeamData.Steel.ParameterAs1.Dia3, BeamData.Steel.ParameterAs1.Dia4 };
                    double[] as_1 = { BeamData.Steel.ParameterAs1.As1, BeamData.Steel.ParameterAs1.As2, BeamData.Steel.ParameterAs1.As3, BeamData.Steel.ParameterAs1.As4 };
                    // Lists up to four bar groups, one per line. If the total area As is zero or
                    // negative, "-" is printed. Otherwise the trailing group areas decide how many
                    // lines appear. If areas 2–4 are all ≤ 0, only group 1 prints. If areas 3 and
                    // 4 are ≤ 0, groups 1–2 print. If area 4 is ≤ 0, groups 1–3 print. Otherwise
                    // all four print. Example: areas {402, 226, 0, 0}, counts {2, 2, …} and
                    // diameters {16, 12, …} give "2 x ϕ16" and "2 x ϕ12" on two lines.
                    string numberAndDia_1 = string.Format("{0}", (BeamData.Steel.ParameterAs1.As <= 0) ? "-"
                        : ((as_1[1] <= 0 && as_1[2] <= 0 && as_1[3] <= 0) ? (n_1[0] + " x ϕ" + dia_1[0])
                        : ((as_1[2] <= 0 && as_1[3] <= 0) ? (n_1[0] + " x ϕ" + dia_1[0] + "\n" + n_1[1] + " x ϕ" + dia_1[1])
                        : ((as_1[3] <= 0) ? (n_1[0] + " x ϕ" + dia_1[0] + "\n" + n_1[1] + " x ϕ" + dia_1[1] + "\n" + n_1[2] + " x ϕ" + dia_1[2])
                        : (n_1[0] + " x ϕ" + dia_1[0] + "\n" + n_1[1] + " x ϕ" + dia_1[1] + "\n" + n_1[2] + " x ϕ" + dia_1[2] + "\n" + n_1[3] + " x ϕ" + dia_1[3])))));
                    pdfCell2_3[(i) + 3].Phrase.Add(numberAndDia_1);
                    pdfCell2_3[(i) + 4].Phrase.Add("");
                }
                else if (i == 30)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Total area of steel bars");
                    pdfCell2_3[(i) + 1].Phrase.Add(phrase("A", "s1", 1, 0, true));
                    // "f0" rounds to whole mm². A total of zero or less prints "-", matching the
                    // bar description above.
                    string totalAs_1 = string.Format("{0}", (BeamData.Steel.ParameterAs1.As <= 0) ? "-" : BeamData.Steel.ParameterAs1.As.ToString("f0"));
                    pdfCell2_3[(i) + 3].Phrase.Add(totalAs_1);
                    // phrase("mm", "2", 2, 0, true) raises the small "2" by 3 pt, so the unit
                    // reads as a squared superscript inside brackets.
                    pdfCell2_3[(i) + 4].Phrase.Add(phrase("mm", "2", 2, 0, true));
                }
                else if (i == 35)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Center of steel bars to beam bottom");
                    pdfCell2_3[(i) + 1].Phrase.Add(phrase("d", "1", 1, 0, true));
                    // Shows ParameterAs1.d rounded to whole millimetres, or "-" when there are no
                    // bottom bars.
                    string totalD_1 = string.Format("{0}", (BeamData.Steel.ParameterAs1.As <= 0) ? "-" : BeamData.Steel.ParameterAs1.d.ToString("f0"));
                    pdfCell2_3[(i) + 3].Phrase.Add(totalD_1);
                    pdfCell2_3[(i) + 4].Phrase.Add("(mm)");
                }
                else if (i == 40)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Center of steel bars to beam top");
                    pdfCell2_3[(i) + 1].Phrase.Add(phrase("d", "st", 1, 0, true));
                    string totalD_1 = string.Format("{0}", (BeamData.Steel.ParameterAs1.As <= 0) ? "-" : BeamData.Steel.ParameterAs1.ds.ToString("f0"));
                    pdfCell2_3[(i) + 3].Phrase.Add(totalD_1);
                    pdfCell2_3[(i) + 4].Phrase.Add("(mm)");
                }
                else if (i == 45)
                {
                    // Second sub-heading row, with the colon cleared, opening the top-bar block
                    // that mirrors the bottom-bar rows.
                    pdfCell2_3[(i) + 0].Phrase.Add("Top Steel Bars");
                    pdfCell2_3[(i) + 1].Phrase.Add("");
                    pdfCell2_3[(i) + 2].Phrase.Clear();
                    pdfCell2_3[(i) + 3].Phrase.Add("");
                    pdfCell2_3[(i) + 4].Phrase.Add("");
                }
                else if (i == 50)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Number and diameter of steel bars");
                    pdfCell2_3[(i) + 1].Phrase.Add("(n x ϕ)");
                    int[] n_2 = {BeamData.Steel.ParameterAs2.n1, BeamData.Steel.ParameterAs2.n2, BeamData.Steel.ParameterAs2.n3, BeamData.Steel.ParameterAs2.n4 };
                    int[] dia_2 = { BeamData.Steel.ParameterAs2.Dia1, BeamData.Steel.ParameterAs2.Dia2, BeamData.Steel.ParameterAs2.Dia3, BeamData.Steel.ParameterAs2.Dia4 };
                    double[] as_2 = { BeamData.Steel.ParameterAs2.As1, BeamData.Steel.ParameterAs2.As2, BeamData.Steel.ParameterAs2.As3, BeamData.Steel.ParameterAs2.As4 };
                    // Uses the same line-count rule as the bottom bars, applied to the
                    // ParameterAs2 groups.
                    string numberAndDia_2 = string.Format("{0}", (BeamData.Steel.ParameterAs2.As <= 0) ? "-"
                        : ((as_2[1] <= 0 && as_2[2] <= 0 && as_2[3] <= 0) ? (n_2[0] + " x ϕ" + dia_2[0])
                        : ((as_2[2] <= 0 && as_2[3] <= 0) ? (n_2[0] + " x ϕ" + dia_2[0] + "\n" + n_2[1] + " x ϕ" + dia_2[1])
                        : ((as_2[3] <= 0) ? (n_2[0] + " x ϕ" + dia_2[0] + "\n" + n_2[1] + " x ϕ" + dia_2[1] + "\n" + n_2[2] + " x ϕ" + dia_2[2])
                        : (n_2[0] + " x ϕ" + dia_2[0] + "\n" + n_2[1] + " x ϕ" + dia_2[1] + "\n" + n_2[2] + " x ϕ" + dia_2[2] + "\n" + n_2[3] + " x ϕ" + dia_2[3])))));
                    pdfCell2_3[(i) + 3].Phrase.Add(numberAndDia_2);
                    pdfCell2_3[(i) + 4].Phrase.Add("");
                }
                else if (i == 55)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Total area of steel bars");
                    pdfCell2_3[(i) + 1].Phrase.Add(phrase("A", "s2", 1, 0, true));
                    string totalAs_2 = string.Format("{0}", (BeamData.Steel.ParameterAs2.As <= 0) ? "-" : BeamData.Steel.ParameterAs2.As.ToString("f0"));
                    pdfCell2_3[(i) + 3].Phrase.Add(totalAs_2);
                    pdfCell2_3[(i) + 4].Phrase.Add(phrase("mm", "2", 2, 0, true));
                }
                else if (i == 60)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Center of steel bars to beam bottom");
                    pdfCell2_3[(i) + 1].Phrase.Add(phrase("d", "2", 1, 0, true));
                    string totalD_2 = string.Format("{0}", (BeamData.Steel.ParameterAs2.As <= 0) ? "-" : BeamData.Steel.ParameterAs2.ds.ToString("f0"));
                    pdfCell2_3[(i) + 3].Phrase.Add(totalD_2);
                    pdfCell2_3[(i) + 4].Phrase.Add("(mm)");
                }
                else if (i == 65)
                {
                    pdfCell2_3[(i) + 0].Phrase.Add("Center of steel bars to beam top");
                    pdfCell2_3[(i) + 1].Phrase.Add(phrase("d", "sc", 1, 0, true));
                    string totalD_2 = string.Format("{0}", (BeamData.Steel.ParameterAs2.As<=0)? "-" : BeamData.Steel.ParameterAs2.d.ToString("f0"));
                    pdfCell2_3[(i) + 3].Phrase.Add(totalD_2);
                    pdfCell2_3[(i) + 4].Phrase.Add("(mm)");
                }
            }

            PdfPTable tab2_3 = pdfTab(pdfCell2_3, 175, 50, 10, 50, 40);
            Paragraph par2_3 = para(tab2_3, 20);
            arrListPara.Add(par2_3);
            #endregion

            #region 2.4 Composite Material (FRP):
            arrListPara.Add(new Paragraph("2.4 Composite Material (FRP):", fontBold));

            // 45 cells make nine rows. The rows at i = 0 and i = 25 are sub-headings with the
            // colon cleared. The first of these shows the FRP material type as its label.
            PdfPCell[] pdfCell2_4 = pdfCell(45, fontNormal);
            for (int i = 0; i < pdfCell2_4.Length; i += 5)
            {
                if (i == 0)
                {
                    pdfCell2_4[(i) + 0].Phrase.Add(BeamData.FRP.Material.Type);
                    pdfCell2_4[(i) + 1].Phrase.Add("");
                    pdfCell2_4[(i) + 2].Phrase.Clear();
                    pdfCell2_4[(i) + 3].Phrase.Add("");
                    pdfCell2_4[(i) + 4].Phrase.Add("");
                }
                else if (i == 5)
                {
                    pdfCell2_4[(i) + 0].Phrase.Add("Modulus of elasticity of FRP");
                    pdfCell2_4[(i) + 1].Phrase.Add(phrase("E", "f", 1, 0, true));
                    pdfCell2_4[(i) + 3].Phrase.Add(BeamData.FRP.Material.Ef.ToString());
                    pdfCell2_4[(i) + 4].Phrase.Add("Gpa");
                }
                else if (i == 10)
                {
                    pdfCell2_4[(i) + 0].Phrase.Add("Tensile strength of FRP");
                    pdfCell2_4[(i) + 1].Phrase.Add(phrase("f", "f", 1, 0, true));
                    pdfCell2_4[(i) + 3].Phrase.Add(BeamData.FRP.Material.ftk.ToString());
                    pdfCell2_4[(i) + 4].Phrase.Add("Mpa");
                }
                else if (i == 15)
                {
                    pdfCell2_4[(i) + 0].Phrase.Add("Elongation at break");
                    pdfCell2_4[(i) + 1].Phrase.Add(phrase("ε", "fu", 1, 0, true));
                    // efu is divided by 100 before display, so an input of 1.5 prints as 0.015,
                    // with an empty unit cell.
                    pdfCell2_4[(i) + 3].Phrase.Add((BeamData.FRP.Material.efu / 100).ToString("G15"));
                    pdfCell2_4[(i) + 4].Phrase.Add("");
                }
                else if (i == 20)
                {
                    pdfCell2_4[(i) + 0].Phrase.Add("Density of FRP material");
                    pdfCell2_4[(i) + 1].Phrase.Add(phrase("D", "", 1, 0, true));
                    pdfCell2_4[(i) + 3].Phrase.Add(BeamData.FRP.Material.D.ToString());
                    // The small "3" is raised as a superscript after "g/cm".
                    pdfCell2_4[(i) + 4].Phrase.Add(phrase("g/cm", "3", 2, 0, true));
                }
                else if (i == 25)
                {
                    pdfCell2_4[(i) + 0].Phrase.Add("Dimensions of FRP laminate");
                    pdfCell2_4[(i) + 1].Phrase.Add("");
                    pdfCell2_4[(i) + 2].Phrase.Clear();
                    pdfCell2_4[(i) + 3].Phrase.Add("");
                    pdfCell2_4[(i) + 4].Phrase.Add("");
                }
                else if (i == 30)
                {
                    pdfCell2_4[(i) + 0].Phrase.Add("Width of FRP laminate");
                    pdfCell2_4[(i) + 1].Phrase.Add(phrase("w", "f", 1, 0, true));
                    pdfCell2_4[(i) + 3].Phrase.Add(BeamData.FRP.Parameter.wf.ToString());
                    pdfCell2_4[(i) + 4].Phrase.Add("(m)");
                }
                else if (i == 35)
                {
                    pdfCell2_4[(i) + 0].Phrase.Add("Thickness of FRP laminate");
                    pdfCell2_4[(i) + 1].Phrase.Add(phrase("t", "f", 1, 0, true));
                    pdfCell2_4[(i) + 3].Phrase.Add(BeamData.FRP.Parameter.tf.ToString());
                    pdfCell2_4[(i) + 4].Phrase.Add("(mm)");
                }
                else if (i == 40)
                {
                    pdfCell2_4[(i) + 0].Phrase.Add("Area of FRP laminate");
                    pdfCell2_4[(i) + 1].Phrase.Add(phrase("A", "f", 1, 0, true));
                    // wf is listed in metres and tf in millimetres, so tf * wf * 1000 gives mm².
                    // For example, tf = 1.2 and wf = 0.1 give 120.00.
                    double Af = BeamData.FRP.Parameter.tf*BeamData.FRP.Parameter.wf*1000;
                    pdfCell2_4[(i) + 3].Phrase.Add(Af.ToString("f2"));
                    pdfCell2_4[(i) + 4].Phrase.Add(phrase("mm", "2", 2, 0, true));
                }
            }

            PdfPTable tab2_4 = pdfTab(pdfCell2_4, 175, 50, 10, 50, 40);
            Paragraph par2_4 = para(tab2_4, 20);
            arrListPara.Add(par2_4);
            #endregion

            #region 2.5 Strength reduction factors:
            arrListPara.Add(new Paragraph("2.5 Strength reduction factors:", fontBold));

            // 20 cells make four rows of partial and creep factors, each printed with its default
            // ToString.
            PdfPCell[] pdfCell2_5 = pdfCell(20, fontNormal);
            for (int i = 0; i < pdfCell2_5.Length; i += 5)
            {
                if (i == 0)
                {
                    pdfCell2_5[(i) + 0].Phrase.Add("Partial coefficient for concrete reinforcement strength");
                    pdfCell2_5[(i) + 1].Phrase.Add(phrase("γ", "c", 1, 0, true));
                    pdfCell2_5[(i) + 3].Phrase.Add(BeamData.Concrete.FactorPartial.ToString());
                    pdfCell2_5[(i) + 4].Phrase.Add("");
                }
                else if (i == 5)
                {
                    pdfCell2_5[(i) + 0].Phrase.Add("Partial coefficient for steel reinforcement strength");
                    pdfCell2_5[(i) + 1].Phrase.Add(phrase("γ", "s", 1, 0, true));
                    pdfCell2_5[(i) + 3].Phrase.Add(BeamData.Steel.Material.FactorPartial.ToString());
                    pdfCell2_5[(i) + 4].Phrase.Add("");
                }
                else if (i == 10)
                {
                    pdfCell2_5[(i) + 0].Phrase.Add("Partial coefficient for composite material (FRP) strength");
                    pdfCell2_5[(i) + 1].Phrase.Add(phrase("γ", "f", 1, 0, true));
                    pdfCell2_5[(i) + 3].Phrase.Add(BeamData.FRP.Material.FactorPartial.ToString());
                    pdfCell2_5[(i) + 4].Phrase.Add("");
                }
                else if (i == 15)
                {
                    pdfCell2_5[(i) + 0].Phrase.Add("Creep coefficient of concrete");
                    pdfCell2_5[(i) + 1].Phrase.Add(phrase("φ", "e", 1, 0, true));
                    pdfCell2_5[(i) + 3].Phrase.Add(BeamData.Concrete.FactorCreep.ToString());
                    pdfCell2_5[(i) + 4].Phrase.Add("");
                }
            }
            // The label column is widened to 250 for the longer factor names, making the table 400
            // pt in total.
            PdfPTable tab2_5 = pdfTab(pdfCell2_5, 250, 50, 10, 50, 40);
            Paragraph par2_5 = para(tab2_5, 20);
            arrListPara.Add(par2_5);
            #endregion

            arrListPara.Add(new Paragraph(" ", fontNormal));
            #endregion
            return arrListPara;
        }
        #endregion

        #region//ArrayList<Paragraph> Add to PDF Document Page III
        /// <summary>
        /// Builds section 3: one six-row table of moments (30 cells), each value rounded to two
        /// decimals in kN.m. In the service, unstrengthened-limit and factored rows, the symbol
        /// column holds a formula. The formula is assembled piece by piece from strings and
        /// phrase() results without their own brackets, and literal brackets enclose the whole
        /// expression.
        /// </summary>
        ArrayList arrListParaIII(Font fontNormal, Font fontBold)
        {
            ArrayList arrListPara = new ArrayList();
            //Page III

            #region //Conditions

            arrListPara.Add(new Paragraph("3. CORRESPONDING MOMENT:", fontBold));

            PdfPCell[] pdfCellIII = pdfCell(30, fontNormal);
            for (int i = 0; i < pdfCellIII.Length; i += 5)
            {
                if (i == 0)
                {
                    pdfCellIII[(i) + 0].Phrase.Add("Existing moment strength without FRP");
                    pdfCellIII[(i) + 1].Phrase.Add(phrase("M", "o", 1, 0, true));
                    pdfCellIII[(i) + 3].Phrase.Add(LoadData.Mo.ToString("f2"));
                    pdfCellIII[(i) + 4].Phrase.Add("(kN.m)");
                }
                // These are separate ifs rather than else-ifs. Because i equals at most one of the
                // tested values on each pass, exactly one row is filled each time.
                if (i == 5)
                {
                    pdfCellIII[(i) + 0].Phrase.Add("Dead – load moment");
                    pdfCellIII[(i) + 1].Phrase.Add(phrase("M", "DL", 1, 0, true));
                    pdfCellIII[(i) + 3].Phrase.Add(LoadData.Mdl.ToString("f2"));
                    pdfCellIII[(i) + 4].Phrase.Add("(kN.m)");
                }
                if (i == 10)
                {
                    pdfCellIII[(i) + 0].Phrase.Add("Live – load moment");
                    pdfCellIII[(i) + 1].Phrase.Add(phrase("M", "LL", 1, 0, true));
                    pdfCellIII[(i) + 3].Phrase.Add(LoadData.Mll.ToString("f2"));
                    pdfCellIII[(i) + 4].Phrase.Add("(kN.m)");
                }
                if (i == 15)
                {
                    pdfCellIII[(i) + 0].Phrase.Add("Service – load moment");
                    pdfCellIII[(i) + 1].Phrase.Add("(");
                    pdfCellIII[(i) + 1].Phrase.Add(phrase("M", "S", 1, 0, false));
                    pdfCellIII[(i) + 1].Phrase.Add(" = ");
                    pdfCellIII[(i) + 1].Phrase.Add(phrase("1.00 M", "DL", 1, 0, false));
                    pdfCellIII[(i) + 1].Phrase.Add(" + ");
                    pdfCellIII[(i) + 1].Phrase.Add(phrase("1.00 M", "LL", 1, 0, false));
                    pdfCellIII[(i) + 1].Phrase.Add(")");
                    pdfCellIII[(i) + 3].Phrase.Add(LoadData.Ms.ToString("f2"));
                    pdfCellIII[(i) + 4].Phrase.Add("(kN.m)");
                }
                if (i == 20)
                {
                    pdfCellIII[(i) + 0].Phrase.Add("Unstrengthened moment limit");
                    pdfCellIII[(i) + 1].Phrase.Add("(");
                    pdfCellIII[(i) + 1].Phrase.Add(phrase("M", "us", 1, 0, false));
                    pdfCellIII[(i) + 1].Phrase.Add(" = ");
                    pdfCellIII[(i) + 1].Phrase.Add(phrase("1.10 M", "DL", 1, 0, false));
                    pdfCellIII[(i) + 1].Phrase.Add(" + ");
                    pdfCellIII[(i) + 1].Phrase.Add(phrase("0.75 M", "LL", 1, 0, false));
                    pdfCellIII[(i) + 1].Phrase.Add(")");
                    pdfCellIII[(i) + 3].Phrase.Add(LoadData.Mus.ToString("f2"));
                    pdfCellIII[(i) + 4].Phrase.Add("(kN.m)");
                }
                if (i == 25)
                {
                    pdfCellIII[(i) + 0].Phrase.Add("Factored moment");
                    pdfCellIII[(i) + 1].Phrase.Add("(");
                    pdfCellIII[(i) + 1].Phrase.Add(phrase("M", "u ", 1, 0, false));
                    pdfCellIII[(i) + 1].Phrase.Add(" = ");
                    // Prints the stored load factors with two decimals. For example, factors 1.2
                    // and 1.6 give "(Mu = 1.20 MDL + 1.60 MLL)". The value column shows
                    // LoadData.Mrd.
                    pdfCellIII[(i) + 1].Phrase.Add(LoadData.FactorDL.ToString("f2") );
                    pdfCellIII[(i) + 1].Phrase.Add(phrase(" M", "DL", 1, 0, false));
                    pdfCellIII[(i) + 1].Phrase.Add(" + ");
                    pdfCellIII[(i) + 1].Phrase.Add(LoadData.FactorLL.ToString("f2"));
                    pdfCellIII[(i) + 1].Phrase.Add(phrase(" M", "LL", 1, 0, false));
                    pdfCellIII[(i) + 1].Phrase.Add(")");
                    pdfCellIII[(i) + 3].Phrase.Add(LoadData.Mrd.ToString("f2"));
                    pdfCellIII[(i) + 4].Phrase.Add("(kN.m)");
                }
            }
            // The symbol column is widened to 150 to hold the formulas, making the table 200 + 150
            // + 10 + 50 + 40 = 450 pt.
            PdfPTable tab2_1 = pdfTab(pdfCellIII, 200, 150, 10, 50, 40);
            Paragraph par2_1 = para(tab2_1, 20);
            arrListPara.Add(par2_1);

            // No NewPage follows this section, so this spacer is what separates section 3 from the
            // section 4 content added next.
            arrListPara.Add(new Paragraph(" ", fontNormal));
            #endregion

            return arrListPara;
        }
        #endregion

        #region //ArrayList<Paragraph> Add to PDF Document Page IV
        /// <summary>
        /// Builds section 4 from the solution results. Each verdict sentence is dark green when its
        /// check passes and dark red when it fails. Each check prints the computed value, then a
        /// "Because," line comparing it with its limit using &lt;, = or &gt;, then the verdict.
        /// </summary>
        ArrayList arrListParaIV(Font fontNormal, Font fontBold)
        {
            // Copies of the body font that differ only in colour. Darker() gives a deeper shade of
            // the base colour.
            Font fontGreenD = new Font(fontNormal.BaseFont, fontNormal.Size, fontNormal.Style, BaseColor.Green.Darker());
            Font fontRedD = new Font(fontNormal.BaseFont, fontNormal.Size, fontNormal.Style, BaseColor.Red.Darker());

            ArrayList arrListPara = new ArrayList();

            //Page IV                    

            #region //Conditions
            arrListPara.Add(new Paragraph("4. RESULT OF CALCULATION:", fontBold));

            #region 4.1 Determination of failure model:
            arrListPara.Add(new Paragraph("4.1 Determination of failure model:", fontBold));

            Paragraph par4_1 = new Paragraph();
            // PresentResult is read as three strings. [0] is the failure-mode text, coloured green
            // only when [1] is exactly "true" and red for any other value. [2] is appended in the
            // normal font. Changing the paragraph's Font affects only strings added after the
            // change, which is how one paragraph mixes colours.
            if (Solution.PresentResult[1] == "true") par4_1.Font = fontGreenD;
            else par4_1.Font = fontRedD;
            par4_1.Add(Solution.PresentResult[0]);
            par4_1.Font = fontNormal;
            par4_1.Add(Solution.PresentResult[2]);
            par4_1.IndentationLeft = 20;
            arrListPara.Add(par4_1);

            #endregion

            #region 4.2 Flexural capacity after strengthening:
            arrListPara.Add(new Paragraph("4.2 Flexural capacity after strengthening:", fontBold));

            Phrase phr4_2 = new Phrase("Design bending moment capacity: ", fontNormal);
            phr4_2.Add(phrase("M", "rd", 1, 0, false));
            phr4_2.Add(" = " + Solution.Standard.Case.Mrd.ToString("f2") + " (kNm)\n");
            phr4_2.Add("Because, ");
            phr4_2.Add(phrase("M", "rd", 1, 0, false));
            // The check passes when Mrd ≥ Mrq. Example: Mrd = 120.5 and Mrq = 100 print "Mrd =
            // 120.50 (kNm) > Mrq = 100.00 (kNm)", followed by the green verdict. An exact tie
            // prints "Mrd = Mrq = …" instead. The comparison uses the raw doubles, not the rounded
            // text.
            if (Solution.Standard.Case.Mrd >= Solution.Standard.Case.Mrq)
            {
                if (Solution.Standard.Case.Mrd > Solution.Standard.Case.Mrq)
                {
                    phr4_2.Add(" = " + Solution.Standard.Case.Mrd.ToString("f2") + " (kNm) > ");
                    phr4_2.Add(phrase("M", "rq", 1, 0, false));
                    phr4_2.Add(" = " + Solution.Standard.Case.Mrq.ToString("f2") + " (kNm)\n");
                }
                else
                {
                    phr4_2.Add(" = ");
                    phr4_2.Add(phrase("M", "rq", 1, 0, false));
                    phr4_2.Add(" = " + Solution.Standard.Case.Mrq.ToString("f2") + " (kNm)\n");
                }
                // The font is switched only after the comparison text has been added, so only the
                // verdict sentence is coloured.
                phr4_2.Font = fontGreenD;
                phr4_2.Add("So, the strengthened section is capable of sustaining the new required moment strength.");
            }
            else
            {
                phr4_2.Add(" = " + Solution.Standard.Case.Mrd.ToString("f2") + " (kNm) < ");
                phr4_2.Add(phrase("M", "rq", 1, 0, false));
                phr4_2.Add(" = " + Solution.Standard.Case.Mrq.ToString("f2") + " (kNm)\n");
                phr4_2.Font = fontRedD;
                phr4_2.Add("So, the strengthened section is not capable of sustaining the new required moment strength.");
            }
            Paragraph par4_2 = new Paragraph(phr4_2);
            par4_2.IndentationLeft = 20;
            arrListPara.Add(par4_2);

            // A reusable unit phrase, "(N/mm²)" with a superscript 2. The same object is appended
            // several times in sections 4.3 and 4.4.
            Phrase phr4_2_x = new Phrase();
            phr4_2_x.Add("(N/");
            phr4_2_x.Add(phrase("mm", "2", 2, 0, false));
            phr4_2_x.Add(")");
            #endregion

            #region 4.3 Check service stresses in the reinforcing steel and the FRP:
            arrListPara.Add(new Paragraph("4.3 Check service stresses in the reinforcing steel and the FRP:", fontBold));

            Phrase phr4_3 = new Phrase("Calculate the stress level in the reinforcing steel using Eq.10-14 and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08): ", fontNormal);
            phr4_3.Add(phrase("f", "s,s", 1, 0, false));
            phr4_3.Add(" = " + Solution.Standard.Case.fss.ToString("f0") + " ");
            phr4_3.Add(phr4_2_x);
            phr4_3.Add("\n");
            phr4_3.Add("Because, ");
            phr4_3.Add(phrase("f", "s,s", 1, 0, false));
            // The steel service stress passes when fss ≤ 0.8 fyk. Example: fyk = 500 gives a limit
            // of 400. With fss = 350 the line reads "fs,s = 350 (N/mm²) < 0.8 x fyk = 0.8 x 500 =
            // 400" and the verdict is green. With fss = 420 the else branch runs and the verdict
            // is red. The values are rounded to whole numbers for display only.
            if (Solution.Standard.Case.fss <= 0.8 * Solution.Standard.Case.fyk)
            {
                if (Solution.Standard.Case.fss < 0.8 * Solution.Standard.Case.fyk)
                {
                    phr4_3.Add(" = " + Solution.Standard.Case.fss.ToString("f0") + " ");
                    phr4_3.Add(phr4_2_x);
                    phr4_3.Add(" < 0.8 x ");
                    phr4_3.Add(phrase("f", "yk", 1, 0, false));
                    phr4_3.Add(string.Format(" = 0.8 x {0} = {1} ", Solution.Standard.Case.fyk.ToString("f0"), (0.8 * Solution.Standard.Case.fyk).ToString("f0")));
                    phr4_3.Add(phr4_2_x);
                }
                else
                {
                    // On an exact tie the value itself is not repeated, and the line reads "fs,s =
                    // 0.8 x fyk = 0.8 x … = …".
                    phr4_3.Add(" = 0.8 x ");
                    phr4_3.Add(phrase("f", "yk", 1, 0, false));
                    phr4_3.Add(string.Format(" = 0.8 x {0} = {1} ", Solution.Standard.Case.fyk.ToString("f0"), (0.8 * Solution.Standard.Case.fyk).ToString("f0")));
                    phr4_3.Add(phr4_2_x);
                }
                phr4_3.Add("\n");
                phr4_3.Font = fontGreenD;
                phr4_3.Add("So, the stress level in the reinforcing steel is within the recommended limit.");
            }
            else
            {
                phr4_3.Add(" = " + Solution.Standard.Case.fss.ToString("f0") + " ");
                phr4_3.Add(phr4_2_x);
                phr4_3.Add(" > 0.8 x ");
                phr4_3.Add(phrase("f", "yk", 1, 0, false));
                phr4_3.Add(string.Format(" = 0.8 x {0} = {1} ", Solution.Standard.Case.fyk.ToString("f0"), (0.8 * Solution.Standard.Case.fyk).ToString("f0")));
                phr4_3.Add(phr4_2_x);
                phr4_3.Add("\n");
                phr4_3.Font = fontRedD;
                phr4_3.Add("So, the stress level in the reinforcing steel is not within the recommended limit.");
            }
            Paragraph par4_3 = new Paragraph(phr4_3);
            par4_3.IndentationLeft = 20;
            arrListPara.Add(par4_3);

            // Section 4.4 is added within the same region as 4.3 and follows the same pattern,
            // with a limit of 0.55 ffk.
            arrListPara.Add(new Paragraph("4.4 Check creep rupture limit at service of the FRP:", fontBold));
            Phrase phr4_4 = new Phrase("Calculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture stress limit given in Table 10.1 (from 440.2R-08): ", fontNormal);
            phr4_4.Add(phrase("f", "f,s", 1, 0, false));
            phr4_4.Add(" = " + Solution.Standard.Case.ffs.ToString("f0") + " ");
            phr4_4.Add(phr4_2_x);
            phr4_4.Add("\n");
            phr4_4.Add("Because, ");
            phr4_4.Add(phrase("f", "f,s", 1, 0, false));
            // Example: ffk = 2800 gives a limit of 0.55 × 2800 = 1540. ffs = 1200 takes the "<"
            // branch and is green, ffs = 1540 takes the tie wording, and ffs = 1600 is red.
            if (Solution.Standard.Case.ffs <= 0.55 * Solution.Standard.Case.ffk)
            {
                if (Solution.Standard.Case.ffs < 0.55 * Solution.Standard.Case.ffk)
                {
                    phr4_4.Add(" = " + Solution.Standard.Case.ffs.ToString("f0") + " ");
                    phr4_4.Add(phr4_2_x);
                    phr4_4.Add(" < 0.55 x ");
                    phr4_4.Add(phrase("f", "fk", 1, 0, false));
                    phr4_4.Add(string.Format(" = 0.55 x {0} = {1} ", Solution.Standard.Case.ffk.ToString("f0"), (0.55 * Solution.Standard.Case.ffk).ToString("f0")));
                    phr4_4.Add(phr4_2_x);
                }
                else
                {
                    phr4_4.Add(" = 0.55 x ");
                    phr4_4.Add(phrase("f", "fk", 1, 0, false));
                    phr4_4.Add(string.Format(" = 0.55 x {0} = {1} ", Solution.Standard.Case.ffk.ToString("f0"), (0.55 * Solution.Standard.Case.ffk).ToString("f0")));
                    phr4_4.Add(phr4_2_x);
                }
                phr4_4.Add("\n");
                phr4_4.Font = fontGreenD;
                phr4_4.Add("So, the stress level in the FRP is within the recommended sustained plus cyclic stress limit.");
            }
            else
            {
                phr4_4.Add(" = " + Solution.Standard.Case.ffs.ToString("f0") + " ");
                phr4_4.Add(phr4_2_x);
                phr4_4.Add(" > 0.55 x ");
                phr4_4.Add(phrase("f", "fk", 1, 0, false));
                phr4_4.Add(string.Format(" = 0.55 x {0} = {1} ", Solution.Standard.Case.ffk.ToString("f0"), (0.55 * Solution.Standard.Case.ffk).ToString("f0")));
                phr4_4.Add(phr4_2_x);
                phr4_4.Add("\n");
                phr4_4.Font = fontRedD;
                phr4_4.Add("So, the stress level in the FRP is not within the recommended sustained plus cyclic stress limit.");
            }
            Paragraph par4_4 = new Paragraph(phr4_4);
            par4_4.IndentationLeft = 20;
            arrListPara.Add(par4_4);
            #endregion            

            #endregion
            return arrListPara;
        }
        #endregion

        #region//Function Build Paragraph

        //Add string Phrase phr.Add("")
        Phrase phrase(string WordMain, string WordSu = "", int type = 0, int style = 0, bool Parentheses = false)
        {
            //create font                    
            string fontpath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "ARIALUNI.TTF");
            // Builds a symbol with an optional small suffix. The Unicode font file is reloaded on
            // every call, so each symbol costs a font load. style is passed straight to both fonts
            // as the iText style flags.
            BaseFont bfUnicode = BaseFont.CreateFont(fontpath, BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            // The main text is 10 pt and the suffix is 6 pt, matching the 10 pt body font used in
            // the tables.
            Font fontNormal = new Font(bfUnicode, 10, style);
            Font fontSu = new Font(bfUnicode, 6, style);

            Phrase look = new Phrase();
            // Setting the phrase font first makes the strings added through Add(string), namely
            // the brackets and WordMain, use the 10 pt font.
            look.Font = fontNormal;
            if (Parentheses) look.Add("(");
            look.Add(WordMain);
            Chunk chunk;
            // type 1 lowers the suffix by 1 pt as a subscript, type 2 raises it by 3 pt as a
            // superscript, and any other value keeps it on the baseline. An empty WordSu, as in
            // the density symbol "D", adds an empty chunk.
            if (type == 1) chunk = new Chunk(WordSu, fontSu).SetTextRise(-1);
            else if (type == 2) chunk = new Chunk(WordSu, fontSu).SetTextRise(3);
            else chunk = new Chunk(WordSu, fontSu);
            look.Add(chunk);
            if (Parentheses) look.Add(")");

            return look;
        }

        //Create Table for pdf Table -> Cell -> Parragraph
        PdfPTable pdfTab(PdfPCell[] pdfCell, float w1, float w2, float w3, float w4, float w5)
        {
            // Five columns. With LockedWidth set, the table is exactly the sum of the given widths
            // in points. SetWidths reads the same numbers as proportions, so each column receives
            // exactly its own width.
            PdfPTable pdfTab = new PdfPTable(5);
            // Adds 3 pt of space above each table, separating it from its subsection heading.
            pdfTab.SpacingBefore = 3;
            pdfTab.TotalWidth = w1 + w2 + w3 + w4 + w5;
            pdfTab.LockedWidth = true;
            pdfTab.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            // Cells are added in order and fill the table row by row. Every caller passes a
            // multiple of five (10, 20, 30, 45 or 70), so each row is complete.
            pdfTab.SetWidths(new float[] { w1, w2, w3, w4, w5 });
            //Add PdfPCell to PdfPTable
            for (int i = 0; i < pdfCell.Length; i++) pdfTab.AddCell(pdfCell[i]);

            return pdfTab;
        }

        //Create PdfPCell to PdfPTable
        PdfPCell[] pdfCell(int n, Font fontNormal)
        {
            // Preformats n cells for a five-column table according to their position in the row.
            // Column 2 gets a centred ":" phrase, column 3 (the value) is right-aligned, and the
            // other columns are left-aligned. All cells are borderless and top-aligned. For i = 0
            // and i = 1, (i - 2) % 5 is negative in C#, not zero, so those cells take the default
            // branch. Callers then append text to each cell's existing Phrase, which keeps the
            // font set here.
            PdfPCell[] cell = new PdfPCell[n];
            for (int i = 0; i < cell.Length; i++)
            {
                cell[i] = new PdfPCell();
                cell[i].Border = 0;
                cell[i].VerticalAlignment = PdfPCell.ALIGN_TOP;
                //Condition set Cell is Left, Center or Right
                if ((i - 2) % 5 == 0) cell[i].HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                else if ((i - 3) % 5 == 0) cell[i].HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                else cell[i].HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                //Condition create Phrase
                if ((i - 2) % 5 == 0) cell[i].Phrase = new Phrase(@":", fontNormal); //Structure format         
                else cell[i].Phrase = new Phrase("", fontNormal); //Structure format

            }
            // Callers address the returned cells as row * 5 + column. They may clear a colon cell
            // to make a heading row.
            return cell;
        }

        //Option to create down 1 line before start paragraph
        Paragraph para(PdfPTable pdfTab, float indentaionLeft)
        {
            // Wraps a table in a Paragraph so it can carry IndentationLeft. Every caller passes
            // 20. addPdfDoc later justifies this wrapper like any other paragraph.
            Paragraph pdfPara = new Paragraph();
            pdfPara.IndentationLeft = indentaionLeft;
            pdfPara.Add(pdfTab);

            return pdfPara;
        }
        #endregion
    }
}

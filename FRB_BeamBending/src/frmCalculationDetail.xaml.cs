/*
 * Shows the calculation text held by GeneralSolution.Solution as a rich-text document and offers
 * exports of it. The report and drawing buttons hand off to ExportWord, PDFCreator and
 * DrawingExport. The print button asks for a format and a target path. ExportFile then saves the
 * shown document as RTF, has Microsoft Word reopen it with page settings applied, and saves it as
 * a PDF or Word document beside it. Finally it deletes the RTF and opens the result. IsFileinUse
 * guards that step against an output file held open elsewhere.
 */
using FRB_BeamBending.ExportDrawing;
using FRB_BeamBending.ExportFileWord;
using FRB_BeamBending.Load_and_Save_File;
using FRB_BeamBending.Solutions;
using FRB_BeamBending.Variables;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Uitilities;
using Microsoft.Office.Interop;
using Whardf = Microsoft.Office.Interop.Word.WdHeaderFooterIndex;
using Wfield = Microsoft.Office.Interop.Word.WdFieldType;
using Myword= Microsoft.Office.Interop.Word;

namespace FRB_BeamBending
{
    /// <summary>
    /// Interaction logic for frmCalculationDetail.xaml
    /// </summary>
    public partial class frmCalculationDetail : Window
    {
        GeneralSolution Solution = GeneralSolution.Solution;
        public frmCalculationDetail()
        {
            InitializeComponent();
            // PresentCalculation is rendered to text and converted. The as-cast leaves Document
            // null if the conversion gives anything other than a FlowDocument.
            rtbCalculation.Document = Uitilities.UtilitiesRichTextBox.Convert(Solution.PresentCalculation.ToString()) as System.Windows.Documents.FlowDocument;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Any choice other than Word, which from the export dialog means Pdf, goes to
        /// PDFCreator.
        /// </summary>
        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            frmExport frmExport = new frmExport();
            frmExport.ShowDialog();
            if (frmExport.DialogResult == true)
            {
                if (frmExport.TypeFile == frmExport.Word)
                {
                    ExportWord exportWord = new ExportWord(false);
                }
                else
                {
                    new ExportFilePDF.PDFCreator().CreatePDF();
                }
            }
        }

        private void btnDrawing_Click(object sender, RoutedEventArgs e)
        {
            DrawingExport DrawingExport = new DrawingExport();
            DrawingExport.DrawingTotal();
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            frmExport frmExport = new frmExport();
            frmExport.ShowDialog();
            if (frmExport.DialogResult == true)
            {
                DateTime currentTime = DateTime.Now;
                // The default name stamps the current month, day and two-digit year, then hours in
                // 24-hour form, minutes and seconds, so repeated exports suggest different names.
                string NameFile = $"Calculation Details ({((currentTime.ToString("MMddyy") + "_" + (currentTime.ToString("HHmmss"))))})";
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = "Save As Textfile";
                saveFileDialog.Filter = "TextDocuments|*.rtf";
                saveFileDialog.FileName = NameFile;
                if (saveFileDialog.ShowDialog() == true) ExportFile(saveFileDialog.FileName, frmExport.TypeFile);
            }
        }

        private void ExportFile(String FileName,String typeFile)
        {

            string fileName = FileName;
            string fileNameOut = null;
            // The output name is the chosen path with .rtf swapped for .pdf or .docx. Replace
            // changes every ".rtf" in the path, not only the extension.
            if (typeFile == frmExport.Pdf) fileNameOut = fileName.Replace(".rtf", ".pdf");
            else if (typeFile == frmExport.Word) fileNameOut = fileName.Replace(".rtf", ".docx");
            if (IsFileinUse(fileNameOut))
            {
                MessageBox.Show("Please closing the drawing before exporting the drawing again!", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                var textRange = new TextRange(rtbCalculation.Document.ContentStart, rtbCalculation.Document.ContentEnd);
                if (textRange.CanSave(System.Windows.DataFormats.Rtf))
                {
                    using (var fs = new FileStream(fileName, FileMode.Create))
                    {
                        textRange.Save(fs, System.Windows.DataFormats.Rtf.ToString());
                    }
                }

                // Word is started hidden through COM interop to turn the temporary RTF into the
                // final format. The document is closed and Word is quit below once the output is
                // written.
                Myword.Application winword = new Myword.Application();
                winword.Visible = false;
                object missing = System.Type.Missing;
                Myword.Document document = winword.Documents.Open(fileName, ref missing, ref missing,ref missing);
                document.Activate();
                document.PageSetup.TopMargin = winword.InchesToPoints(0.98f);
                document.PageSetup.BottomMargin = winword.InchesToPoints(0.75f);
                document.PageSetup.RightMargin = winword.InchesToPoints(0.75f);
                document.PageSetup.LeftMargin = winword.InchesToPoints(0.75f);
                // 8.27 by 11.69 inches is the A4 size, and the orientation is then set to
                // landscape.
                document.PageSetup.PageWidth = winword.InchesToPoints(8.27f);
                document.PageSetup.PageHeight = winword.InchesToPoints(11.69f);
                document.PageSetup.Orientation= Myword.WdOrientation.wdOrientLandscape;
                object fileFormat=null;
                if (typeFile == frmExport.Pdf) fileFormat = Myword.WdSaveFormat.wdFormatPDF;
                else if (typeFile == frmExport.Word) fileFormat = Myword.WdSaveFormat.wdFormatDocumentDefault;
                document.SaveAs2(fileNameOut,ref fileFormat,ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                // Closing without saving keeps Word from writing back into the temporary RTF,
                // which is deleted right after.
                object saveChanges = Myword.WdSaveOptions.wdDoNotSaveChanges;
                (document as Myword._Document).Close(ref saveChanges, ref missing, ref missing);
                (winword as Myword._Application).Quit(ref missing, ref missing, ref missing);
                document = null;
                File.Delete(fileName);
                // UseShellExecute opens the output in whatever program the system associates with
                // its extension.
                Process.Start(new ProcessStartInfo(fileNameOut) { UseShellExecute = true });
            }
        }

        bool IsFileinUse(string strFullFileName)
        {
            bool inUse = true;

            FileStream fs = null;

            try
            {
                // Opening with FileShare.None throws an IOException while another process holds
                // the file. OpenOrCreate also means a missing file is created empty here, before
                // Word writes over it.
                fs = File.Open(strFullFileName, FileMode.OpenOrCreate, FileAccess.Read, FileShare.None);
                fs.Close();
            }
            catch (IOException)
            {
                return inUse;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return false;
        }
    }
}

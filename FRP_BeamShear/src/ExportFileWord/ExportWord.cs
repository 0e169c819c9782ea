/*
 * Produces the shear report from the Word template ExportReportShear.dotx in the Supports folder
 * beside the running assembly. All work happens in the constructor: it asks for a save path, fills
 * the document through ExportContent, and saves it as .docx or PDF. It then closes Word and opens
 * the saved file. Input data comes from the shared VariableGeneral.GeneralData and
 * GeneralSolution.Solution instances.
 */
using FRP_BeamShear.Variables;
using FRP_BeamShear.Solutions;
using Microsoft.Office.Interop.Word;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;

namespace FRP_BeamShear.ExportFileWord
{
    public partial class ExportWord
    {
        /// <summary>
        /// The values name table positions in the template, counted from 1 as the doc.Tables index
        /// in PrintWord is.
        /// </summary>
        private enum NumberTable
        {
            Geometry = 3,
            Concrete = 4,
            FRP = 5,
            ReductionFactors = 6,
            ShearStrength = 7,
            ResultCalculation = 8
        }

        /// <summary>
        /// These references are read once, when the instance is created.
        /// </summary>
        VariableGeneral GeneralVariable = VariableGeneral.GeneralData;
        VariableBeam BeamData = VariableGeneral.GeneralData.VariableBeam;
        VariableStrength StrengthData = VariableGeneral.GeneralData.VariableStrength;
        GeneralSolution Solution = GeneralSolution.Solution;

        PrintWord _printWord;
        public PrintWord printWord { get { return _printWord; } private set { _printWord = value; } }

        /// <summary>
        /// If the dialog is cancelled, no Word instance is started and printWord stays null.
        /// </summary>
        public ExportWord(bool ChangePdf = false)
        {
            DateTime dt = DateTime.Now;
            String nameFile = String.Format("Report ({0})", dt.ToString("MMddyy") + "_" + dt.ToString("HHmmss"));
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "/Supports/ExportReportShear.dotx";

            SaveFileDialog dlg = new SaveFileDialog();


            if (!ChangePdf)
            {
                dlg.Title = "Save As Docx";
                dlg.Filter = "File|*.docx";
                dlg.FileName = nameFile;

                if (dlg.ShowDialog() == true)
                {
                    printWord = new PrintWord(path, false);
                    // The finally block quits Word even when filling or saving throws. In that
                    // case the exception propagates, and the file is not opened.
                    try
                    {
                        ExportContent();
                        printWord.doc.SaveAs2(dlg.FileName, WdSaveFormat.wdFormatDocumentDefault);
                    }
                    finally
                    {
                        printWord.app.Quit(WdSaveOptions.wdDoNotSaveChanges);
                    }
                    // With UseShellExecute, the saved file opens in whatever program the system
                    // associates with its extension.
                    Process.Start(new ProcessStartInfo(dlg.FileName) { UseShellExecute = true });
                }
            }
            else
            {
                dlg.Title = "Save As Pdf";
                dlg.Filter = "File|*.pdf";
                dlg.FileName = nameFile;

                if (dlg.ShowDialog() == true)
                {
                    printWord = new PrintWord(path, false);
                    ExportContent();
                    printWord.doc.SaveAs2(dlg.FileName, WdSaveFormat.wdFormatPDF);
                    printWord.app.Quit(WdSaveOptions.wdDoNotSaveChanges);
                    Process.Start(new ProcessStartInfo(dlg.FileName) { UseShellExecute = true });
                }

            }

        }

        /// <summary>
        /// Opening with FileShare.None fails with an IOException while another process holds the
        /// file, which is reported as true. Because the mode is OpenOrCreate, a missing file is
        /// created empty and reported as not in use.
        /// </summary>
        private bool IsFileinUse(string strFullFileName)
        {
            FileStream stream = null;
            try
            {
                stream = File.Open(strFullFileName, FileMode.OpenOrCreate, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return false;
        }
    }
}

/*
 * Builds and saves DXF exports: one method for each single drawing and one that puts both drawings
 * side by side in one document. Each method creates a new DxfDocument, lets a drawing class fill
 * it through Export, and passes it to SaveDocument. SaveDocument asks the user for a path. It does
 * not save over an existing file that it cannot open exclusively. Otherwise it saves the file and
 * opens it with the program associated with the file type.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows;

using netDxf;
using Point = netDxf.Entities.Point;
using FRB_BeamBending.Solutions;

namespace FRB_BeamBending.ExportDrawing
{
    public class DrawingExport
    {
        // Property
        Point basePoint = new Point(0, 0, 0);

        // Constructer method
        public DrawingExport()
        { }

        // Public methods
        public void DrawingBeamBeforeStrengthening()
        {
            // Create new document
            DxfDocument dxfDocument = new DxfDocument();

            // Drawing before strengthening
            DrawingBeamBeforeStrengthening exportDrawing = new DrawingBeamBeforeStrengthening(dxfDocument, basePoint);
            exportDrawing.Export();

            // Save drawing
            SaveDocument(dxfDocument, "Beam before Strengthening");
        }
        public void DrawingBeamAfterStrengthening()
        {
            // Create new document
            DxfDocument dxfDocument = new DxfDocument();
            
            // Drawing after strengthening
            DrawingBeamAfterStrengthening exportDrawing = new DrawingBeamAfterStrengthening(dxfDocument, this.basePoint);
            exportDrawing.Export();

            // Save drawing
            SaveDocument(dxfDocument, "Beam after Strengthening");
        }
        public void DrawingTotal()
        {
            // Create new document
            DxfDocument dxfDocument = new DxfDocument();

            // Create base point
            Point BasePoint1st = basePoint;
            // The second drawing is shifted right of the origin by the section width plus a gap:
            // beff + 0.5 for a T-beam, b + 1 otherwise. For example, b = 0.3 puts it at x = 1.3.
            Point BasePoint2nd;
            double beff = Variables.VariableGeneral.GeneralData.BeamParameter.beff;
            double b = Variables.VariableGeneral.GeneralData.BeamParameter.b;
            if(Variables.VariableGeneral.GeneralData.BeamParameter.CheckBeamT)
                BasePoint2nd = DrawingUtilities.Point3DCopy(basePoint, beff + 0.5, 0);
            else
                BasePoint2nd = DrawingUtilities.Point3DCopy(basePoint, b + 1, 0);

            // Create base drawing
            DrawingBeamBeforeStrengthening drawingBeforeSt = new DrawingBeamBeforeStrengthening(dxfDocument, BasePoint1st);
            // Both drawings write into the same document; Export runs for the before drawing
            // first, then the after drawing.
            DrawingBeamAfterStrengthening drawingAfterSt = new DrawingBeamAfterStrengthening(dxfDocument, BasePoint2nd);
            drawingBeforeSt.Export();
            drawingAfterSt.Export();

            // Save drawing
            DateTime dateTime = DateTime.Now;         
            // The suggested name carries the current time as MMddyy_HHmmss in brackets, so
            // repeated exports suggest different names.
            if(Variables.VariableGeneral.GeneralData.BeamParameter.CheckBeamT)
                SaveDocument(dxfDocument, string.Format("T-Beam Cross-Section ({0})", dateTime.ToString("MMddyy") + "_" + dateTime.ToString("HHmmss")));
            else
                SaveDocument(dxfDocument, string.Format("Beam Cross-Section ({0})", dateTime.ToString("MMddyy") + "_" + dateTime.ToString("HHmmss")));
        }

        // Save methods
        public void SaveDocument(DxfDocument dxfDocument, string Filename)
        {
            // Configure save file dialog box
            Microsoft.Win32.SaveFileDialog dlgSelect = new Microsoft.Win32.SaveFileDialog();
            dlgSelect.Filter = "Drawing|*.dxf"; // Filter file extension
            dlgSelect.Title = "Save file...";
            dlgSelect.FileName = Filename;
            
            // Show save file dialog box
            Nullable<bool> result = dlgSelect.ShowDialog();
            
            // Process save file dialog box results
            if (result == true) 
            {
                // Cancelling the dialog leaves result false or null and nothing is saved. Only an
                // existing file is checked for an open handle; a new path is saved directly.
                if (File.Exists(dlgSelect.FileName))
                {
                    // If the file is held elsewhere, nothing is saved and only a warning is shown.
                    if (IsFileinUse(dlgSelect.FileName))
                    {
                        MessageBox.Show("Please closing the drawing before exporting the drawing again!", "Warning",
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    else
                    {
                        dxfDocument.Save(dlgSelect.FileName);
                        // With UseShellExecute the saved file opens in whatever program is
                        // associated with its extension.
                        Process.Start(new ProcessStartInfo(dlgSelect.FileName) { UseShellExecute = true });
                    }
                }
                else
                {
                    dxfDocument.Save(dlgSelect.FileName);
                    Process.Start(new ProcessStartInfo(dlgSelect.FileName) { UseShellExecute = true });
                }
            }
        }
        /// <summary>
        /// Tries to open the file with FileShare.None, and any IOException is taken to mean another
        /// process has it open. Exceptions of other types are not caught and reach the caller. The
        /// finally block closes the stream whether or not the open succeeded.
        /// </summary>
        private bool IsFileinUse(string strFullFileName)
        {
            FileStream fs = null;

            try
            {
                // OpenOrCreate could create a missing file, but SaveDocument calls this only after
                // File.Exists is true.
                fs = File.Open(strFullFileName, FileMode.OpenOrCreate, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                return true;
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

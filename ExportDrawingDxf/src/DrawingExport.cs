/*
 * Saves a netDxf document through a save dialog and then opens the saved file with its associated
 * program. If the chosen file already exists, IsFileinUse probes it first. When that probe fails,
 * a warning is shown and nothing is written. Cancelling the dialog does nothing. BasePoint starts
 * at the origin and only subclasses can change it.
 */
using System.Windows;
using Point = netDxf.Entities.Point;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;

namespace ExportDrawingDxf
{
    public class DrawingExport
    {
        private Point _BasePoint = new Point(0, 0, 0);
        public DrawingExport()
        {
            BasePoint = new Point(0, 0, 0);
        }
        #region Public Properties
        public Point BasePoint { get { return _BasePoint; } protected set { _BasePoint = value; } }
        #endregion
        #region Protected Properties
        protected void SaveDocument(netDxf.DxfDocument dxfDocument, string Filename)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Drawing|*.dxf";
            saveFileDialog.Title = "Save file...";
            saveFileDialog.FileName = Filename;
            if (saveFileDialog.ShowDialog() == true)
            {
                if (File.Exists(saveFileDialog.FileName))
                {
                    if (IsFileinUse(saveFileDialog.FileName))
                        MessageBox.Show("Please closing the drawing before exporting the drawing again!", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                    else
                    {
                        dxfDocument.Save(saveFileDialog.FileName);
                        // UseShellExecute makes the shell open the path with the program
                        // registered for .dxf instead of running it as an executable.
                        Process.Start(new ProcessStartInfo(saveFileDialog.FileName) { UseShellExecute = true });
                    }
                }
                else
                {
                    dxfDocument.Save(saveFileDialog.FileName);
                    Process.Start(new ProcessStartInfo(saveFileDialog.FileName) { UseShellExecute = true });
                }

            }
        }
        private bool IsFileinUse(string strFullFileName)
        {
            FileStream stream = null;
            try
            {
                // FileShare.None throws IOException while another process holds the file open.
                // Only IOException counts as in use; other exceptions reach the caller.
                // OpenOrCreate would create a missing file, but SaveDocument calls this only after
                // File.Exists.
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
        #endregion
    }
}

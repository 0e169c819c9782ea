/*
 * Small chooser whose buttons store Word or Pdf in the static TypeFile and close with DialogResult
 * true. The constructor resets TypeFile to null, so a dialog closed any other way leaves no
 * earlier choice behind.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FRB_BeamBending
{
    /// <summary>
    /// Interaction logic for frmExport.xaml
    /// </summary>
    public partial class frmExport : Window
    {
        public static String Word = "Word";
        public static String Pdf = "Pdf";
        public static string TypeFile;

        public frmExport()
        {
            InitializeComponent();
            TypeFile = null;
        }

        private void btnWord_Click(object sender, RoutedEventArgs e)
        {
            TypeFile = Word;
            this.DialogResult = true;
        }

        private void btnPdf_Click(object sender, RoutedEventArgs e)
        {
            TypeFile = Pdf;
            this.DialogResult = true;
        }
    }
}

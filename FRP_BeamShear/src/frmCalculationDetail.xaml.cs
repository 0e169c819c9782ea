using FRP_BeamShear.Solutions;
using System.Windows;
using System.Windows.Documents;

namespace FRP_BeamShear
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
            // The calculation text of the last Check is converted once, when the window opens.
            rtbCalculation.Document = Uitilities.UtilitiesRichTextBox.Convert(Solution.PresentCalculation.ToString()) as FlowDocument;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}

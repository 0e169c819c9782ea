using System;
using System.Globalization;
using System.Windows;
using FRP_BeamShear.Variables;

namespace FRP_BeamShear
{
    /// <summary>
    /// Interaction logic for frmInformation.xaml
    /// </summary>
    public partial class frmInformation : Window
    {
        Information InformationData = VariableGeneral.GeneralData.Information;
        /// <summary>
        /// Edits go to this copy; the shared data changes only when OK is pressed.
        /// </summary>
        Information InformationInput = new Information();
        public frmInformation()
        {
            InitializeComponent();
            InformationInput.Input(InformationData);
            // The date is restamped each time the dialog opens and stored only on OK.
            InformationInput.Date = DateTime.Now.ToString("dd/MM/yy hh:mm tt", CultureInfo.CreateSpecificCulture("es-us"));
            borInformation.DataContext = InformationInput;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            InformationData.Input(InformationInput);
            this.DialogResult = true;
        }
    }
}

/*
 * Edits project information on a copy of VariableGeneral.GeneralData.Information. The copy's Date
 * is stamped with the current time each time the window opens, and the copy goes back to the
 * shared data only on OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FRB_BeamBending.Variables;
using System.Globalization;

namespace FRB_BeamBending
{
    /// <summary>
    /// Interaction logic for frmInformation.xaml
    /// </summary>
    public partial class frmInformation : Window
    {
        Information InformationData = VariableGeneral.GeneralData.Information;
        Information InformationInput = new Information();
        public frmInformation()
        {
            InitializeComponent();
            InformationInput.Input(InformationData);
            DateTime currentTime = DateTime.Now;
            CultureInfo currentCulture = CultureInfo.CreateSpecificCulture("es-us");
            // The es-US culture supplies the AM/PM designator for tt, which the 12-hour hh needs
            // to tell morning from afternoon.
            InformationInput.Date = currentTime.ToString("dd/MM/yy hh:mm tt", currentCulture);
            borInformation.DataContext = InformationInput;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            InformationData.Input(InformationInput);
            this.DialogResult=true;
        }
    }
}

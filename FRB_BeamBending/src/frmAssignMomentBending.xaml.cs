/*
 * Dialog for editing the bending moments Mo, Mdl and Mll and the two load factors. It binds to a
 * working ParameterLoad rather than to the shared load. Input filtering is handed to
 * UtilitiesForm, and pressing Return steps focus through each field to the OK button. Only OK
 * writes the edited values back into the shared load.
 */
using System.Windows;
using System.Windows.Input;

using FRB_BeamBending.Variables;
using Uitilities;

namespace FRB_BeamBending
{
    /// <summary>
    /// Interaction logic for frmAssignMomentBending.xaml
    /// </summary>
    public partial class frmAssignMomentBending : Window
    {
        /// <summary>
        /// Reference to the shared load parameters, so a write to it is seen by every other user of
        /// VariableGeneral.GeneralData.
        /// </summary>
        private ParameterLoad LoadData = VariableGeneral.GeneralData.LoadParameter;
        private ParameterLoad LoadInput = new ParameterLoad();
        public frmAssignMomentBending()
        {
            InitializeComponent();
            // The working object starts from the shared values, so the fields open showing the
            // current load.
            LoadInput.Input(LoadData);
            // Bindings inside borMoment edit LoadInput, so edits reach LoadData only through the
            // Input call in btnOk_Click.
            borMoment.DataContext = LoadInput;
        }

        private void txtMo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputTextBox(sender, e, txtMo);
        }

        private void txtMdl_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputTextBox(sender, e, txtMdl);
        }

        private void txtMll_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputTextBox(sender, e, txtMll);
        }

        private void txtFactorDL_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The factor boxes use the DoubleUpDown filter, while the moment boxes use the TextBox
            // filter.
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFactorDL);
        }

        private void txtFactorLL_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFactorLL);
        }

        private void txtMo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                txtMdl.Focus();
        }

        private void txtMdl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                txtMll.Focus();
        }

        private void txtMll_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                txtFactorDL.Focus();
        }

        private void txtFactorDL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                txtFactorLL.Focus();
        }

        private void txtFactorLL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                btnOk.Focus();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is set before the copy, but the handler still runs to the end, so the
            // values are written back.
            DialogResult = true;
            LoadData.Input(LoadInput);
        }
    }
}

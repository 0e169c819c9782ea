/*
 * Lets the user pick a steel class from the material table and stores the chosen class name in the
 * beam parameters shared with frmAssignMaterialReinforcement.
 */
using System.Windows;

using FRB_BeamBending.Variables;

namespace FRB_BeamBending
{
    /// <summary>
    /// Lógica de interacción para frmPropertiesSteel.xaml
    /// </summary>
    public partial class frmPropertiesSteel : Window
    {
        ParameterBeam BeamInput = frmAssignMaterialReinforcement.BeamInput;
        public frmPropertiesSteel()
        {
            InitializeComponent();
            dgClassSteel.ItemsSource = DataReinforcedConcrete.DataMaterials.Steel.listData;
            // Preselects the row at the steel's stored index.
            dgClassSteel.SelectedIndex = BeamInput.Steel.IndexClass;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // If no row is selected, the stored class is kept, but OK still reports success.
            if (dgClassSteel.SelectedItem != null)
                BeamInput.Steel.SelectedClassSteel = (dgClassSteel.SelectedItem as DataReinforcedConcrete.VariableSteel).Class;
            DialogResult = true;
        }
    }
}

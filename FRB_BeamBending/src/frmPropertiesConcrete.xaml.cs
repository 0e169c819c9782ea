/*
 * Lets the user pick a concrete class from the material table and stores the chosen class name in
 * the beam parameters shared with frmAssignMaterialReinforcement.
 */
using System.Windows;

using FRB_BeamBending.Variables;

namespace FRB_BeamBending
{
    /// <summary>
    /// Lógica de interacción para frmPropertiesConcrete.xaml
    /// </summary>
    public partial class frmPropertiesConcrete : Window
    {
        ParameterBeam BeamInput = frmAssignMaterialReinforcement.BeamInput;
        public frmPropertiesConcrete()
        {
            InitializeComponent();
            dgClassConcrete.ItemsSource = DataReinforcedConcrete.DataMaterials.Concrete.listData;
            // Preselects the row at the stored index so the current class is highlighted.
            dgClassConcrete.SelectedIndex = BeamInput.IndexClassConcrete;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // If no row is selected, the stored class is left unchanged, yet the dialog still
            // returns true.
            if (dgClassConcrete.SelectedItem != null)
                BeamInput.SelectedClassConcrete = (dgClassConcrete.SelectedItem as DataReinforcedConcrete.VariableConcrete).Class;
            DialogResult = true;
        }
    }
}

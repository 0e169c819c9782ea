/*
 * Edits concrete and steel settings on a copy. The constructor fills the static BeamInput from the
 * shared beam parameters and binds the two group boxes to it and to its Steel. Only OK copies the
 * edited values back, so closing any other way leaves the beam parameters unchanged.
 */
using DataReinforcedConcrete;
using DataReinforcedConcrete.DataMaterials;
using FRB_BeamBending.Variables;
using System.Windows;
using System.Windows.Controls;

namespace FRB_BeamBending
{
    /// <summary>
    /// Interaction logic for frmAssignMaterialReinforcement.xaml
    /// </summary>
    public partial class frmAssignMaterialReinforcement : Window
    {
        public ParameterBeam BeamData = VariableGeneral.GeneralData.BeamParameter;
        /// <summary>
        /// Static, so it can be reached without an instance of this window. Every new window
        /// refills it from BeamData.
        /// </summary>
        public static ParameterBeam BeamInput = new ParameterBeam();
        public frmAssignMaterialReinforcement()
        {
            InitializeComponent();
            BeamInput.Input(BeamData);
            grbConcrete.DataContext = BeamInput;
            grbSteel.DataContext = BeamInput.Steel;
        }

        private void btnPropertiesConcrete_Click(object sender, RoutedEventArgs e)
        {
            frmPropertiesConcrete frmPropertiesConcrete = new frmPropertiesConcrete(); 
            frmPropertiesConcrete.ShowDialog();
        }

        private void btnPropertiesSteel_Click(object sender, RoutedEventArgs e)
        {
            frmPropertiesSteel frmPropertiesSteel = new frmPropertiesSteel();
            frmPropertiesSteel.ShowDialog();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            BeamData.Input(BeamInput);
        }
    }
}

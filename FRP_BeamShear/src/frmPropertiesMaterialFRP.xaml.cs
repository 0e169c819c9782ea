using DataReinforcedConcrete;
using DataReinforcedConcrete.DataMaterials;
using FRP_BeamShear.Variables;
using System.Windows;

namespace FRP_BeamShear
{
    /// <summary>
    /// Interaction logic for frmPropertiesMaterialFRP.xaml: the FRP type, chosen from the type list.
    /// </summary>
    public partial class frmPropertiesMaterialFRP : Window
    {
        VariableBeam BeamData = VariableGeneral.GeneralData.VariableBeam;
        public frmPropertiesMaterialFRP()
        {
            InitializeComponent();
            this.dgTypeFRP.ItemsSource = FRPBending.listData;
            // Preselects the stored type.
            dgTypeFRP.SelectedIndex = BeamData.FRP.IndexType;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // With no selection the earlier type is kept; only Type is written back.
            if (dgTypeFRP.SelectedItem != null) BeamData.FRP.SelectedType = (dgTypeFRP.SelectedItem as VariableFRP).Type;
            this.DialogResult = true;
        }
    }
}

using System.Windows;

using FRP_BeamShear.Variables;

namespace FRP_BeamShear
{
    /// <summary>
    /// Interaction logic for frmPropertiesConcrete.xaml: the concrete class of the beam, chosen
    /// from the class list.
    /// </summary>
    public partial class frmPropertiesConcrete : Window
    {
        VariableBeam BeamData = VariableGeneral.GeneralData.VariableBeam;
        public frmPropertiesConcrete()
        {
            InitializeComponent();
            dgClassConcrete.ItemsSource = DataReinforcedConcrete.DataMaterials.Concrete.listData;
            // Reselects the stored class.
            dgClassConcrete.SelectedIndex = BeamData.IndexClassConcrete;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // With no row selected the previous concrete class is kept.
            if (dgClassConcrete.SelectedItem != null)
                BeamData.SelectedClassConcrete = (dgClassConcrete.SelectedItem as DataReinforcedConcrete.VariableConcrete).Class;
            DialogResult = true;
        }
    }
}

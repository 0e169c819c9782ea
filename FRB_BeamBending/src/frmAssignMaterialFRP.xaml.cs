/*
 * Dialog that lists FRPBending.listData in a grid and preselects the row at the stored
 * FRP.IndexType. On OK the selected row's Type becomes FRP.SelectedType, and with nothing selected
 * the stored type stays as it was.
 */
using DataReinforcedConcrete;
using DataReinforcedConcrete.DataMaterials;
using FRB_BeamBending.Variables;
using System;
using System.Windows;
using System.Windows.Controls;

namespace FRB_BeamBending
{
    /// <summary>
    /// Interaction logic for frmAssignMaterialFRP.xaml
    /// </summary>
    public partial class frmAssignMaterialFRP : Window
    {
        ParameterBeam BeamData = VariableGeneral.GeneralData.BeamParameter;
        public frmAssignMaterialFRP()
        {
            InitializeComponent();
            this.dgTypeFRP.ItemsSource = FRPBending.listData;
            dgTypeFRP.SelectedIndex = BeamData.FRP.IndexType;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if(dgTypeFRP.SelectedItem!=null) BeamData.FRP.SelectedType = (dgTypeFRP.SelectedItem as VariableFRP).Type;
            this.DialogResult=true;
        }
    }
}

/*
 * Dialog for choosing the minimum concrete cover from a grid bound to ConcreteCover.Data.listData,
 * where the chosen cell's row and column identify the value. On load it reselects the cell stored
 * in the beam parameters' cmin. On OK it reads the selected cell's row and column back, passes
 * them to cmin.Input and derives cnom from the resulting cmin. DataGridHelper turns a
 * selected-cell description into the realized cell and its row index.
 */
using DataReinforcedConcrete;
using DataReinforcedConcrete.DataMaterials;
using FRB_BeamBending.Variables;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Uitilities;

namespace FRB_BeamBending
{
    /// <summary>
    /// Interaction logic for frmAssignConcreteCover.xaml
    /// </summary>
    public partial class frmAssignConcreteCover : Window
    {
        public static class DataGridHelper
        {
            public static DataGridCell GetCell(DataGridCellInfo dataGridCellInfo)
            {
                if (!dataGridCellInfo.IsValid)
                {
                    return null;
                }

                // Content is null when the row isn't realized, for example when it is scrolled out
                // of view under virtualization, and then no cell is returned.
                var cellContent = dataGridCellInfo.Column.GetCellContent(dataGridCellInfo.Item);
                if (cellContent != null)
                {
                    return (DataGridCell)cellContent.Parent;
                }

                return null;
            }

            public static int GetRowIndex(DataGridCell dataGridCell)
            {
                // RowDataItem is a non-public DataGridCell property read through reflection. Its
                // item is looked up in the grid's Items, which gives -1 if the item is absent.
                var table = dataGridCell.GetType().GetProperty("RowDataItem", BindingFlags.Instance | BindingFlags.NonPublic);
                var dataGrid = GetDataGridFromChild(dataGridCell);
                return dataGrid.Items.IndexOf(table.GetValue(dataGridCell, null));
            }

            public static DataGrid GetDataGridFromChild(DependencyObject dataGridPart)
            {
                if (VisualTreeHelper.GetParent(dataGridPart) == null) // check if it's the parent
                {
                    // Reaching the top of the visual tree without meeting a DataGrid ends the
                    // recursive walk with this exception.
                    throw new NullReferenceException("Control is null.");
                }

                if (VisualTreeHelper.GetParent(dataGridPart) is DataGrid) // try to cast to datagrid
                {
                    return (DataGrid)VisualTreeHelper.GetParent(dataGridPart);
                }

                return GetDataGridFromChild(VisualTreeHelper.GetParent(dataGridPart));
            }
        }
        public ParameterBeam BeamData = VariableGeneral.GeneralData.BeamParameter;
        ParameterBeam.ConcCoverMin InputConcCoverMin = new ParameterBeam.ConcCoverMin();
        public frmAssignConcreteCover()
        {
            InitializeComponent();
            this.dgConcreteCover.ItemsSource = ConcreteCover.Data.listData;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The stored row and column must be valid indexes into the grid's items and columns,
            // or the indexers throw.
            DataGridCellInfo dataGridCellInfo = new DataGridCellInfo(dgConcreteCover.Items[BeamData.cmin.IndexRow], dgConcreteCover.Columns[BeamData.cmin.IndexColumn]);
            dgConcreteCover.SelectedCells.Clear();
            dgConcreteCover.SelectedCells.Add(dataGridCellInfo);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            if (dgConcreteCover.SelectedCells.Count == 0)
            {
                return;
            }
            DataGridCell dataGridCell = DataGridHelper.GetCell(dgConcreteCover.SelectedCells[0]);
            if(dgConcreteCover.SelectedCells[0].IsValid)
            {
                InputConcCoverMin.IndexColumn = dgConcreteCover.SelectedCells[0].Column.DisplayIndex;
                // Falls back to the item's position in Items when the cell isn't realized and has
                // no container to read.
                InputConcCoverMin.IndexRow = dataGridCell != null ? DataGridHelper.GetRowIndex(dataGridCell) : dgConcreteCover.Items.IndexOf(dgConcreteCover.SelectedCells[0].Item);
                BeamData.cmin.Input(InputConcCoverMin);
                // cnom is cmin plus 10, so a cmin of 25 gives a cnom of 35.
                BeamData.cnom = BeamData.cmin.cmin + 10;
            }
        }
    }
}

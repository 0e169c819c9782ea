/*
 * Runs the main input window for a beam check. Its controls bind to the shared data in
 * VariableGeneral.GeneralData, and the window listens for property changes on those objects to
 * keep the beam picture and the result buttons in step with them. Any change to the watched data
 * clears the warning box and disables the Solution, Report and Drawing buttons. Only a Check FRP
 * run turns them back on, after it computes warnings and stores a solution. Enter keys move focus
 * along a fixed input chain. The menus and window closing open, save and reload *.BeamFRP files
 * through LoadDataBin and SaveDataBin, with the current path kept in the NameFile field.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

using Uitilities;
using FRB_BeamBending.Variables;
using FRB_BeamBending.ExportFileWord;
using FRB_BeamBending.Solutions;
using DataReinforcedConcrete;
using FRB_BeamBending.Load_and_Save_File;

using Microsoft.Win32;

namespace FRB_BeamBending
{
    public partial class MainWindow : Window
    {

        /// <summary>
        /// NameFile is read from the shared data once, when the window is created. Later
        /// assignments change only this window's field, which the open, save and closing code then
        /// use as the current path. Null means no file yet, which sends saving through the Save As
        /// dialog.
        /// </summary>
        string NameFile = VariableGeneral.GeneralData.NameFile;
        /// <summary>
        /// These references are taken from VariableGeneral.GeneralData by field initializers, which
        /// run before the constructor body. They serve below as binding sources and as
        /// PropertyChanged sources.
        /// </summary>
        Information InformationData = VariableGeneral.GeneralData.Information;
        string DesignStandard = VariableGeneral.GeneralData.DesignStandard;
        ParameterBeam BeamData = VariableGeneral.GeneralData.BeamParameter;
        ParameterLoad LoadData = VariableGeneral.GeneralData.LoadParameter;

        public MainWindow()
        {
            InitializeComponent();

            // A name present at startup means data is already loaded, so the title shows the path
            // and the beam is drawn straight away.
            if (NameFile != null)
            {
                this.Title = NameFile;
                DrawingImage();
            }

            cmbDesignCode.ItemsSource = FRP_Beam.VariablesConstant.DesignStandard.Standard.list;

            // The stirrup box and all eight bar diameter boxes (As11 to As14 and As21 to As24)
            // share the same SteelDiameter list as their items.
            cmbDiameterStirrup.ItemsSource = SteelDiameter.Data.list;
            cmbDiameterAs11.ItemsSource = SteelDiameter.Data.list;
            cmbDiameterAs12.ItemsSource = SteelDiameter.Data.list;
            cmbDiameterAs13.ItemsSource = SteelDiameter.Data.list;
            cmbDiameterAs14.ItemsSource = SteelDiameter.Data.list;
            cmbDiameterAs21.ItemsSource = SteelDiameter.Data.list;
            cmbDiameterAs22.ItemsSource = SteelDiameter.Data.list;
            cmbDiameterAs23.ItemsSource = SteelDiameter.Data.list;
            cmbDiameterAs24.ItemsSource = SteelDiameter.Data.list;

            cmbDesignCode.DataContext = VariableGeneral.GeneralData;

            // Two handlers split the work. Changes in general, load, concrete, steel material and
            // FRP material data only reset the results. Changes in BeamData itself, the As1 and
            // As2 parameter sets and the FRP parameter set also redraw the beam picture.
            VariableGeneral.GeneralData.PropertyChanged += GeneralData_PropertyChanged;
            LoadData.PropertyChanged += GeneralData_PropertyChanged;
            BeamData.Concrete.PropertyChanged += GeneralData_PropertyChanged;
            BeamData.Steel.Material.PropertyChanged += GeneralData_PropertyChanged;
            BeamData.FRP.Material.PropertyChanged += GeneralData_PropertyChanged;

            BeamData.PropertyChanged += BeamData_PropertyChanged;
            BeamData.Steel.ParameterAs1.PropertyChanged += BeamData_PropertyChanged;
            BeamData.Steel.ParameterAs2.PropertyChanged += BeamData_PropertyChanged;
            BeamData.FRP.Parameter.PropertyChanged += BeamData_PropertyChanged;

            // Binding sources for the panels: the information grid, the beam input panel, the
            // three factor boxes read from the general data, and the moment group read from the
            // load data.
            gridInformation.DataContext = InformationData;

            spInput.DataContext = BeamData;

            txtFactorConcrete.DataContext = VariableGeneral.GeneralData;
            txtFactorSteel.DataContext = VariableGeneral.GeneralData;
            txtFRPFactor.DataContext = VariableGeneral.GeneralData;

            grbMoment.DataContext = LoadData;
        }

        #region Event
        
        /// <summary>
        /// Any watched change in general settings, loads or material properties invalidates results
        /// shown from an earlier check.
        /// </summary>
        void GeneralData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Operation();
        }

        /// <summary>
        /// Beam and layout changes both invalidate results and redraw the picture, in that order.
        /// </summary>
        void BeamData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Operation();
            DrawingImage();
        }

        /// <summary>
        /// Clears the shown warnings and disables the three result buttons. This way, results from
        /// an earlier check are not offered after a watched input changes. btnCheckFRP_Click is the
        /// only method here that enables them again.
        /// </summary>
        void Operation()
        {
            rtbWarning.Document.Blocks.Clear();
            btnSolution.IsEnabled = false;
            btnReport.IsEnabled = false;
            btnDrawing.IsEnabled = false;
        }

        /// <summary>
        /// Builds a new GraphicImage on each call and shows its Drawing result in imaBeam.
        /// </summary>
        void DrawingImage()
        {
            // Drawing is skipped only when both b and h are zero. For example, b = 300 with h = 0
            // still draws.
            if (BeamData.b != 0 || BeamData.h != 0)
            {
                GraphicImage image = new GraphicImage();
                imaBeam.Source = image.Drawing();
            }
        }

        #endregion

        #region Input Validation

        /// <summary>
        /// Each PreviewTextInput handler passes the pending text input and its own control to a
        /// UtilitiesForm helper chosen by control kind. The DoubleUpDown helper serves the factor,
        /// geometry, FRP factor, elongation, thickness and width boxes. The IntegerUpDown helper
        /// serves cover, spacing, bar counts, FRP modulus and tensile strength. The TextBox helper
        /// serves the As and d boxes.
        /// </summary>
        private void txtFactorConcrete_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFactorConcrete);
        }

        private void txtFactorSteel_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFactorSteel);
        }

        private void txtFactorCreep_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFactorCreep);
        }

        private void txtGeometryWidth_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtGeometryWidth);
        }

        private void txtGeometryDepth_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtGeometryDepth);
        }

        private void txtWidthFlangeEff_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtWidthFlangeEff);
        }

        private void txtThicknessSlab_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtThicknessSlab);
        }

        private void txtConcreteCover_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtConcreteCover);
        }

        private void txtSpacingBetBars_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtSpacingBetBars);
        }

        private void txtNumberAs11_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtNumberAs11);
        }

        private void txtNumberAs12_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtNumberAs12);
        }

        private void txtNumberAs13_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtNumberAs13);
        }

        private void txtNumberAs14_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtNumberAs14);
        }

        private void txtd1_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputTextBox(sender, e, txtd1);
        }

        private void txtAs1_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputTextBox(sender, e, txtAs1);
        }

        private void txtNumberAs21_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtNumberAs21);
        }

        private void txtNumberAs22_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtNumberAs22);
        }

        private void txtNumberAs23_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtNumberAs23);
        }

        private void txtNumberAs24_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtNumberAs24);
        }

        private void txtd2_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputTextBox(sender, e, txtd2);
        }

        private void txtAs2_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputTextBox(sender, e, txtAs2);
        }

        private void txtFRPModulus_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtFRPModulus);
        }

        private void txtFRPTensile_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtFRPTensile);
        }

        private void txtFRPFactor_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFRPFactor);
        }

        private void txtFRPElongation_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFRPElongation);
        }

        private void txtFRPThickness_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFRPThickness);
        }

        private void txtFRPWidth_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFRPWidth);
        }

        #endregion

        #region Handle Keyevent

        /// <summary>
        /// Enter moves focus along a fixed chain through the form, and other keys are ignored. Here
        /// it goes to the moment button, whose dialog returns focus to the width box once closed.
        /// </summary>
        private void cmbDesignCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) btnAssignMomentBending.Focus();
        }

        private void txtGeometryWidth_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtGeometryDepth.Focus();
        }

        /// <summary>
        /// When the flange width box is disabled, Enter skips both flange inputs and goes straight
        /// to the cover button.
        /// </summary>
        private void txtGeometryDepth_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                if (txtWidthFlangeEff.IsEnabled)
                    txtWidthFlangeEff.Focus();
                else
                    btnAssignConcreteCover.Focus();
        }

        private void txtWidthFlangeEff_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtThicknessSlab.Focus();
        }

        private void txtThicknessSlab_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) btnAssignConcreteCover.Focus();
        }

        private void txtConcreteCover_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) cmbDiameterStirrup.Focus();
        }

        private void cmbDiameterStirrup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) btnAssignMaterialReinforcment.Focus();
        }

        private void txtFactorConcrete_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtFactorSteel.Focus();
        }

        private void txtFactorSteel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtFactorCreep.Focus();
        }

        /// <summary>
        /// From the creep factor the chain runs to bar spacing and then to the As1 area box.
        /// </summary>
        private void txtFactorCreep_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtSpacingBetBars.Focus();
        }

        private void txtSpacingBetBars_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtAs1.Focus();
        }

        private void cmbDiameterAs11_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtNumberAs11.Focus();
        }

        /// <summary>
        /// A positive count moves on to the next bar row. Empty, non-numeric, zero or negative text
        /// jumps to the first As2 diameter box instead. For example, "2" leads to cmbDiameterAs12,
        /// while "0" or "" leads to cmbDiameterAs21.
        /// </summary>
        private void txtNumberAs11_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (int.TryParse(txtNumberAs11.Text, out int count) && count > 0)
                    cmbDiameterAs12.Focus();
                else
                    cmbDiameterAs21.Focus();
            }
        }

        private void cmbDiameterAs12_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtNumberAs12.Focus();
        }

        /// <summary>
        /// Same test for the second row, but a count that is not positive sends focus to btnCalAs1
        /// so the As1 area can be computed from the rows filled so far.
        /// </summary>
        private void txtNumberAs12_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (int.TryParse(txtNumberAs12.Text, out int count) && count > 0)
                    cmbDiameterAs13.Focus();
                else
                    btnCalAs1.Focus();
            }
        }

        private void cmbDiameterAs13_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtNumberAs13.Focus();
        }

        /// <summary>
        /// Third row: a positive count opens the fourth row, anything else goes to btnCalAs1.
        /// </summary>
        private void txtNumberAs13_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (int.TryParse(txtNumberAs13.Text, out int count) && count > 0)
                    cmbDiameterAs14.Focus();
                else
                    btnCalAs1.Focus();
            }
        }

        private void cmbDiameterAs14_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtNumberAs14.Focus();
        }

        /// <summary>
        /// The fourth row is the last, so Enter here always goes to the As1 calculate button.
        /// </summary>
        private void txtNumberAs14_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) btnCalAs1.Focus();
        }

        /// <summary>
        /// Redraws on every key press, before the Enter test, not only when Enter is pressed.
        /// </summary>
        private void txtAs1_KeyDown(object sender, KeyEventArgs e)
        {
            DrawingImage();
            if (e.Key == Key.Return) txtd1.Focus();
        }

        private void txtd1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtAs2.Focus();
        }

        private void cmbDiameterAs21_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtNumberAs21.Focus();
        }

        /// <summary>
        /// A positive count moves on to the next As2 row. Otherwise focus leaves the As2 group for
        /// the FRP material button.
        /// </summary>
        private void txtNumberAs21_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (int.TryParse(txtNumberAs21.Text, out int count) && count > 0)
                    cmbDiameterAs22.Focus();
                else
                    btnAssignMaterialFRP.Focus();
            }
        }

        private void cmbDiameterAs22_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtNumberAs22.Focus();
        }

        /// <summary>
        /// Second and third As2 rows: a count that is not positive ends the group at btnCalAs2.
        /// </summary>
        private void txtNumberAs22_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (int.TryParse(txtNumberAs22.Text, out int count) && count > 0)
                    cmbDiameterAs23.Focus();
                else
                    btnCalAs2.Focus();
            }
        }

        private void cmbDiameterAs23_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtNumberAs23.Focus();
        }

        private void txtNumberAs23_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (int.TryParse(txtNumberAs23.Text, out int count) && count > 0)
                    cmbDiameterAs24.Focus();
                else
                    btnCalAs2.Focus();
            }
        }

        private void cmbDiameterAs24_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtNumberAs24.Focus();
        }

        /// <summary>
        /// The last As2 row always hands Enter to the As2 calculate button.
        /// </summary>
        private void txtNumberAs24_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) btnCalAs2.Focus();
        }

        private void txtAs2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtd2.Focus();
        }

        private void txtd2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) btnAssignMaterialFRP.Focus();
        }

        /// <summary>
        /// The FRP chain runs type, modulus, tensile strength, elongation, factor, width,
        /// thickness, then the Check FRP button.
        /// </summary>
        private void txtFRPType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtFRPModulus.Focus();
        }

        private void txtFRPModulus_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtFRPTensile.Focus();
        }

        private void txtFRPTensile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtFRPElongation.Focus();
        }

        private void txtFRPFactor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtFRPWidth.Focus();
        }

        private void txtFRPElongation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtFRPFactor.Focus();
        }

        private void txtFRPWidth_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) txtFRPThickness.Focus();
        }

        private void txtFRPThickness_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) btnCheckFRP.Focus();
        }

        #endregion

        #region Button Click

        private void btnAssignMomentBending_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the dialog closes, so focus moves to the next input only
            // afterwards, continuing the Enter chain.
            frmAssignMomentBending frmAssignMomentBending = new frmAssignMomentBending();
            frmAssignMomentBending.ShowDialog();
            txtGeometryWidth.Focus();
        }

        private void btnAssignMaterialReinforcment_Click(object sender, RoutedEventArgs e)
        {
            frmAssignMaterialReinforcement frmAssignMaterialReinforcement = new frmAssignMaterialReinforcement();
            frmAssignMaterialReinforcement.ShowDialog();
            txtFactorConcrete.Focus();
        }

        private void btnAssignConcreteCover_Click(object sender, RoutedEventArgs e)
        {
            frmAssignConcreteCover frmAssignConcreteCover = new frmAssignConcreteCover();
            frmAssignConcreteCover.ShowDialog();
            txtConcreteCover.Focus();
        }

        /// <summary>
        /// Runs CalAs on the As1 parameter set, redraws the picture and places focus on the area
        /// box, from where Enter continues to d1.
        /// </summary>
        private void btnCalAs1_Click(object sender, RoutedEventArgs e)
        {
            BeamData.Steel.ParameterAs1.CalAs();
            DrawingImage();
            txtAs1.Focus();
        }

        /// <summary>
        /// Same sequence for the As2 set, ending on the As2 area box.
        /// </summary>
        private void btnCalAs2_Click(object sender, RoutedEventArgs e)
        {
            BeamData.Steel.ParameterAs2.CalAs();
            DrawingImage();
            txtAs2.Focus();
        }

        private void btnAssignMaterialFRP_Click(object sender, RoutedEventArgs e)
        {
            frmAssignMaterialFRP frmAssignMaterialFRP = new frmAssignMaterialFRP();
            frmAssignMaterialFRP.ShowDialog();
            txtFRPType.Focus();
        }

        private void btnInputInformation_Click(object sender, RoutedEventArgs e)
        {
            frmInformation frmInformation = new frmInformation();
            frmInformation.ShowDialog();
        }

        private void btnCheckFRP_Click(object sender, RoutedEventArgs e)
        {
            // The whole check runs only when CheckParameterNull returns true. Otherwise the
            // warning box and the buttons stay as they are.
            if (VariableGeneral.GeneralData.CheckParameterNull())
            {
                // The first solver run, with true, supplies the warning text and the CheckWarning
                // flag. Together these decide whether all three result buttons are enabled.
                GeneralSolution GeneralSolution = new GeneralSolution(VariableGeneral.GeneralData, true);
                rtbWarning.Document = UtilitiesRichTextBox.Convert(GeneralSolution.PresentWarning.ToString()) as FlowDocument;
                DrawingImage();
                btnSolution.IsEnabled = GeneralSolution.CheckWarning;
                btnReport.IsEnabled = GeneralSolution.CheckWarning;
                btnDrawing.IsEnabled = GeneralSolution.CheckWarning;
                // A second run with false is stored in Solution after the button states are set.
                // It is stored whether or not CheckWarning is true.
                GeneralSolution.Solution = new GeneralSolution(VariableGeneral.GeneralData, false);
            }
        }

        private void btnSolution_Click(object sender, RoutedEventArgs e)
        {
            frmCalculationDetail frmCalculationDetail = new frmCalculationDetail();
            frmCalculationDetail.ShowDialog();
        }

        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            frmExport frmExport = new frmExport();
            frmExport.ShowDialog();

            // Nothing is exported unless the export dialog was confirmed. A Word choice goes
            // through Word, and any other choice (Pdf) through PDFCreator.
            if (frmExport.DialogResult == true)
            {
                if (frmExport.TypeFile == frmExport.Word)
                {
                    // Only the constructor is called here; the ExportWord object is not kept
                    // afterwards.
                    ExportWord ExportWord = new ExportWord(false);
                }
                else
                {
                    new ExportFilePDF.PDFCreator().CreatePDF();
                }
            }
        }

        private void btnDrawing_Click(object sender, RoutedEventArgs e)
        {
            // A fresh DrawingExport is created and DrawingTotal is called on it each time the
            // button is pressed.
            ExportDrawing.DrawingExport ExportDrawing = new ExportDrawing.DrawingExport();
            ExportDrawing.DrawingTotal();
        }

        private void btnDefault_Click(object sender, RoutedEventArgs e)
        {
            // This local LoadData hides the LoadData field inside this method. With no current
            // file name nothing is loaded, and only the picture is redrawn.
            LoadDataBin LoadData = new LoadDataBin();

            if (NameFile != null)
            {
                LoadData.LoadData(NameFile);
                this.Title = NameFile;
            }
            DrawingImage();
        }

        #endregion

        #region Menu Click

        private void menuNew_Click(object sender, RoutedEventArgs e)
        {
            // Starts another copy of the running executable as a separate process. This window and
            // its data stay as they are.
            string MyApplication = Environment.ProcessPath;
            System.Diagnostics.Process.Start(MyApplication);
        }

        private void menuOpen_Click(object sender, RoutedEventArgs e)
        {
            string filePath;
            // Yes saves first through menuSave_Click, which falls back to Save As when there is no
            // file name. No goes straight to the file dialog. Cancel, or closing the box, stops
            // here.
            MessageBoxResult OpenMessenge = MessageBox.Show("Do you want to save your changes?", "FRP Beam", MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
            if (OpenMessenge == MessageBoxResult.Yes)
            {
                this.menuSave_Click(sender, e);
            }
            else if (OpenMessenge == MessageBoxResult.No)
            {
            }
            else
            {
                return;
            }

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "File|*.BeamFRP"; //open filter
            openFileDialog.Title = "Open file...";

            if (openFileDialog.ShowDialog() == true)
            {
                if (openFileDialog.FileName != null)
                {
                    filePath = openFileDialog.FileName;
                    // The chosen path becomes the current name before btnDefault_Click runs,
                    // because that method reads NameFile to load the data and set the title.
                    // Cancelling the file dialog leaves the name and data unchanged.
                    NameFile = filePath;
                    this.btnDefault_Click(sender, e);
                }
            }
        }

        private void menuSave_Click(object sender, RoutedEventArgs e)
        {
            // A known file name is overwritten in place. With no name yet, the save goes through
            // Save As. Only IOException is caught and shown; other exception types propagate to
            // the caller.
            if (NameFile != null)
            {
                try
                {
                    SaveDataBin Save = new SaveDataBin();
                    Save.SaveData(NameFile);
                    MessageBox.Show("Your changes were saved into the program", "FRP Beam", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                catch (System.IO.IOException ex)
                {
                    MessageBox.Show(ex.Message, "FRP Beam", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                menuSaveAs_Click(sender, e);
            }
        }

        private void menuSaveAs_Click(object sender, RoutedEventArgs e)
        {
            string fileName;
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "File|*.BeamFRP"; // Type file
            saveFileDialog.Title = "Save file...";

            if (saveFileDialog.ShowDialog() == true)
            {
                if (saveFileDialog.FileName != null)
                {
                    fileName = saveFileDialog.FileName;
                    try
                    {
                        SaveDataBin Save = new SaveDataBin();
                        Save.SaveData(fileName);

                        // The name and title change only after SaveData returns, so a failed save
                        // keeps the previous file name and title.
                        NameFile = fileName;
                        this.Title = NameFile;
                    }
                    catch (System.IO.IOException ex)
                    {
                        MessageBox.Show(ex.Message, "FRP Beam", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        private void menuExit_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Window_Closing, so leaving through the menu gives the same save prompt
            // as closing the window.
            Close();
        }

        #endregion

        #region Windows

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Yes saves to the current file, or asks for a path when there is none. No closes
            // without saving. Cancel, or dismissing the box, keeps the window open.
            MessageBoxResult SaveMessenge = MessageBox.Show("Do you want to save your changes?", "FRP Beam", MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
            if (SaveMessenge == MessageBoxResult.Yes)
            {
                try
                {
                    if (NameFile != null)
                    {
                        SaveDataBin Save = new SaveDataBin();
                        Save.SaveData(NameFile);
                    }
                    else
                    {
                        string filePath;

                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "File|*.BeamFRP"; // Type file
                        saveFileDialog.Title = "Save file...";

                        // Dismissing this dialog cancels the close, so the unsaved data stays on
                        // screen.
                        if (saveFileDialog.ShowDialog() == true)
                        {
                            if (saveFileDialog.FileName != null)
                            {
                                // A path chosen here is used only for this one save and is not
                                // stored in NameFile.
                                filePath = saveFileDialog.FileName;
                                SaveDataBin Save = new SaveDataBin();
                                Save.SaveData(filePath);
                            }
                        }
                        else
                            e.Cancel = true;
                    }
                }
                catch (System.IO.IOException ex)
                {
                    MessageBox.Show(ex.Message, "FRP Beam", MessageBoxButton.OK, MessageBoxImage.Error);
                    // After a failed write the close is cancelled, so the data remains open and
                    // can be saved again.
                    e.Cancel = true;
                }
            }
            else if (SaveMessenge == MessageBoxResult.No)
            {
                return;
            }
            else
            {
                e.Cancel = true;
            }
        }

        #endregion

    }
}

/*
 * Main window of the beam shear program. It binds its input controls to the shared data in
 * VariableGeneral.GeneralData. Any change to that data clears the warning box and disables the
 * Solution, Report and Drawing buttons. Changes to beam or FRP parameters also redraw the beam
 * picture. The Check FRP button fills the warning box when CheckParameterNull passes, enables
 * those three buttons from the result, and stores a second GeneralSolution in the static Solution.
 * Menu handlers open and save .BeamShearFRP files through LoadDataBin and SaveDataBin, and closing
 * the window asks whether to save first.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;

using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Threading;

using Microsoft.Win32;

using FRP_BeamShear.Load_and_Save_File;
using FRP_BeamShear.Variables;
using FRP_BeamShear.ExportFileWord;
using FRP_BeamShear.ExportDrawing;
using FRP_BeamShear.Graphic2D;
using frmExport = FRB_BeamBending.frmExport;

namespace FRP_BeamShear
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region GLOBAL VARIABLES
        /// <summary>
        /// Each field is read once from VariableGeneral.GeneralData when the window is constructed,
        /// so the window and its dialogs work on the same shared data.
        /// </summary>
        VariableGeneral VariableData = VariableGeneral.GeneralData;
        /// <summary>
        /// Holds the path of the current file, or null before any open or save. It is a string read
        /// once at construction, so assigning it later in this class does not change
        /// VariableGeneral.GeneralData.NameFile. A later change to that property is also not seen
        /// here.
        /// </summary>
        private string NameFile = VariableGeneral.GeneralData.NameFile;
        private string DesignStandard = VariableGeneral.GeneralData.DesignStandard;
        private Information InforData = VariableGeneral.GeneralData.Information;
        private VariableBeam BeamData = VariableGeneral.GeneralData.VariableBeam;
        private VariableStrength LoadData = VariableGeneral.GeneralData.VariableStrength;
        #endregion

        #region LOAD AND SAVE DATA, VARIABLES OF PROPERTIES
        /// <summary>
        /// Wires the controls to the shared data. When a file name already exists in the shared
        /// data at start-up, the title and the beam picture are set from it straight away.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            if (NameFile != null)
            {
                Title = NameFile;
                DrawingImage();
            }

            #region ASSIGNMENT VARIABLES FOR INITIALIZATION

            // Supplies the item lists for the design-code, strengthening-type and configuration
            // combo boxes. The selected values are stored through the bindings declared in XAML.
            cmbDesignCode.ItemsSource = FRP_Beam.VariablesConstant.DesignStandard.Standard.list;
            cmbFRPTypeStrengthened.ItemsSource = ParameterFRP.ListFRPTypeStrengthened;
            cmbFRPConfiguration.ItemsSource = ParameterFRP.ListFRPConfiguration;
            // The information grid binds to the Information object and the whole input panel binds
            // to the general data. Changes made through the UI therefore raise the PropertyChanged
            // events subscribed below.
            gridInformation.DataContext = InforData;
            spInput.DataContext = VariableData;

            // General, strength, concrete and FRP material changes only reset the results. Beam
            // and FRP parameter changes use a second handler, which also redraws the picture
            // because they alter the drawn section.
            VariableData.PropertyChanged += VariableData_PropertyChanged;
            LoadData.PropertyChanged += VariableData_PropertyChanged;
            BeamData.Concrete.PropertyChanged += VariableData_PropertyChanged;
            BeamData.FRP.Material.PropertyChanged += VariableData_PropertyChanged;

            BeamData.PropertyChanged += BeamData_PropertyChanged;
            BeamData.FRP.Parameter.PropertyChanged += BeamData_PropertyChanged;
            #endregion
        }

        private void VariableData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        { Operation(); }

        private void BeamData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        { Operation(); DrawingImage(); }

        /// <summary>
        /// Runs on every data change. It drops the shown warnings and disables the result buttons
        /// so that results computed from older inputs cannot be opened. Only btnCheckFRP_Click
        /// enables them again.
        /// </summary>
        private void Operation()
        {
            rtbWarning.Document.Blocks.Clear();
            btnSolution.IsEnabled = false;
            btnReport.IsEnabled = false;
            btnDrawing.IsEnabled = false;
        }
        /// <summary>
        /// Builds a new GraphicImage on every call and shows its DrawingImage in imaBeam. Nothing
        /// is kept between calls, so each beam or FRP parameter change produces a full redraw.
        /// </summary>
        private void DrawingImage()
        {
            Graphic2D.GraphicImage graphicImage = new GraphicImage();
            imaBeam.Source = graphicImage.DrawingImage;
        }

        #endregion

        #region PREVIEW TEXT INPUT OF PROPERTIES UI
        /// <summary>
        /// Each handler passes its event and its own control to a shared helper in UtilitiesForm.
        /// The helper is chosen by kind of control: the TextBox variant for the two shear inputs
        /// here, the IntegerUpDown variant for modulus, tensile strength and ply number, and the
        /// DoubleUpDown variant for the rest.
        /// </summary>
        private void txtVo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputTextBox(sender, e, txtVo); }
        private void txtVrd_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputTextBox(sender, e, txtVrd); }

        private void txtGeometryWidth_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtGeometryWidth); }
        private void txtGeometryDepth_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtGeometryDepth); }
        private void txtThicknessSlab_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtThicknessSlab); }
        private void txtEffDepth_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtEffDepth); }

        private void txtFactorConcrete_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFactorConcrete); }

        private void txtDelta_PreviewTextInput(object sender, TextCompositionEventArgs e) 
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtDelta); }

        private void txtFRPModulus_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtFRPModulus); }
        private void txtFRPTensile_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtFRPTensile); }
        private void txtFRPElongation_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFRPElongation); }

        private void txtFRPFactor_PreviewTextInput(object sender, TextCompositionEventArgs e) 
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFRPFactor); }

        private void txtFRPThickness_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFRPThickness); }
        private void txtFRPNumber_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputIntegerUpDown(sender, e, txtFRPNumber); }
        private void txtFRPWidth_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFRPWidth); }
        private void txtFRPLength_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFRPLength); }
        private void txtFRPEffDepth_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFRPEffDepth); }
        private void txtFRPAlpha_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFRPAlpha); }
        private void txtFRPSpanBet_PreviewTextInput(object sender, TextCompositionEventArgs e)
        { Uitilities.UtilitiesForm.PreviewTextInputDoubleUpDown(sender, e, txtFRPSpanBet); }

        #endregion

        #region KEY_DOWN FOR FORM UI
        /// <summary>
        /// Pressing Enter moves focus along a fixed chain of inputs. The geometry chain ends on the
        /// concrete material button, the factor and delta chain ends on the FRP material button,
        /// and the FRP chain ends on the Check FRP button.
        /// </summary>
        private void cmbDesignCode_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtVo.Focus(); }
        private void txtVo_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtVrd.Focus(); }
        private void txtVrd_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtGeometryWidth.Focus(); }
        private void txtGeometryWidth_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtGeometryDepth.Focus(); }
        private void txtGeometryDepth_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtThicknessSlab.Focus(); }
        private void txtThicknessSlab_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtEffDepth.Focus(); }
        private void txtEffDepth_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) btnAssignMaterialReinforcment.Focus(); }

        private void txtFactorConcrete_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtDelta.Focus(); }

        private void txtDelta_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) btnAssignMaterialFRP.Focus(); }

        private void txtFRPType_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtFRPFactor.Focus(); }
        private void txtFRPFactor_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtFRPModulus.Focus(); }
        private void txtFRPModulus_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtFRPTensile.Focus(); }
        private void txtFRPTensile_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtFRPElongation.Focus(); }
        private void txtFRPElongation_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) cmbFRPTypeStrengthened.Focus(); }
        private void cmbFRPTypeStrengthened_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) cmbFRPConfiguration.Focus(); }
        private void cmbFRPConfiguration_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) cmbFRPGrade.Focus(); }
        /// <summary>
        /// A disabled control cannot take focus, so Enter skips over txtFRPThickness to
        /// txtFRPNumber whenever the thickness box is disabled.
        /// </summary>
        private void cmbFRPGrade_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) if (!txtFRPThickness.IsEnabled) txtFRPNumber.Focus(); else txtFRPThickness.Focus(); }
        private void txtFRPThickness_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtFRPNumber.Focus(); }
        private void txtFRPNumber_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtFRPWidth.Focus(); }
        private void txtFRPWidth_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtFRPLength.Focus(); }
        private void txtFRPLength_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtFRPEffDepth.Focus(); }
        private void txtFRPEffDepth_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtFRPAlpha.Focus(); }
        private void txtFRPAlpha_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) txtFRPSpanBet.Focus(); }
        private void txtFRPSpanBet_KeyDown(object sender, KeyEventArgs e)
        { if (e.Key == Key.Enter) btnCheckFRP.Focus(); }

        #endregion

        #region BUTTON CLICK NAME EVENTS
        /// <summary>
        /// The properties dialog is modal. Focus moves on only after it closes, which continues the
        /// Enter chain at txtFactorConcrete.
        /// </summary>
        private void btnAssignMaterialReinforcment_Click(object sender, RoutedEventArgs e)
        {
            frmPropertiesConcrete frmPropertiesConcrete = new frmPropertiesConcrete(); frmPropertiesConcrete.ShowDialog();
            txtFactorConcrete.Focus();
        }
        /// <summary>
        /// After the modal FRP material dialog closes, focus moves to txtFRPType so the Enter chain
        /// continues with the FRP inputs.
        /// </summary>
        private void btnAssignMaterialFRP_Click(object sender, RoutedEventArgs e)
        {
            frmPropertiesMaterialFRP frmPropertiesMaterialFRP = new frmPropertiesMaterialFRP(); frmPropertiesMaterialFRP.ShowDialog();
            txtFRPType.Focus();
        }
        private void btnInputInformation_Click(object sender, RoutedEventArgs e)
        { frmInformation frmInformation = new frmInformation(); frmInformation.ShowDialog(); }
        private void btnCheckFRP_Click(object sender, RoutedEventArgs e)
        {
            // Check whether parameter was completely, if yes then Solution will be done and also check warning 
            if (VariableGeneral.GeneralData.CheckParameterNull())
            {
                // The first GeneralSolution, built with the flag set to true, is used only for its
                // warning text and its CheckWarning result. The text is turned into a FlowDocument
                // for the warning box.
                Solutions.GeneralSolution Warning = new Solutions.GeneralSolution(VariableGeneral.GeneralData, true);
                rtbWarning.Document = Uitilities.UtilitiesRichTextBox.Convert(Warning.PresentWarning.ToString()) as FlowDocument;
                
                // The three result buttons share one state. When CheckWarning is false they stay
                // disabled even though the inputs are complete.
                btnSolution.IsEnabled = Warning.CheckWarning;
                btnReport.IsEnabled = Warning.CheckWarning;
                btnDrawing.IsEnabled = Warning.CheckWarning;

                // save solution data, when user use solution, report and drawing, the software don't need to solve to show data. 
                Solutions.GeneralSolution.Solution = new Solutions.GeneralSolution(VariableGeneral.GeneralData, false);
            }
        }

        private void btnSolution_Click(object sender, RoutedEventArgs e)
        { frmCalculationDetail frmCalculationDetail = new frmCalculationDetail(); frmCalculationDetail.ShowDialog(); }

        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            // The export dialog is modal, and nothing is exported unless it returns a true
            // DialogResult. The ExportWord flag is false only when the chosen TypeFile equals
            // Word, and true for any other choice.
            frmExport frmExport = new frmExport();
            frmExport.ShowDialog();
            if (frmExport.DialogResult == true)
            {
                if (frmExport.TypeFile == frmExport.Word)
                {
                    ExportWord exportWord = new ExportWord(false);
                }
                else
                {
                    ExportWord exportWord = new ExportWord(true);
                }
            }
        }

        private void btnDrawing_Click(object sender, RoutedEventArgs e)
        {
            // Builds the drawing export and runs its Total step on the shared data. Nothing here
            // depends on the dialog state of the window.
            DrawingExport drawingExport = new DrawingExport();
            drawingExport.Total();
        } 

        /// <summary>
        /// Reloads the shared data from the file named in NameFile and puts that path in the title.
        /// With no file name nothing is loaded. This handler is also the load step used by
        /// menuOpen_Click after a file is chosen.
        /// </summary>
        private void btnDefault_Click(object sender, RoutedEventArgs e)
        {
            LoadDataBin loadDataBin = new LoadDataBin();
            if (NameFile != null)
            {
                loadDataBin.LoadData(NameFile);
                Title = NameFile;
            }
        }
        #endregion

        #region MENU ACTIONS TO UPDATE DATA AND CREATE NEW PROJECT
        private void menuNew_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Window_Closing, so the save prompt runs first. A new process is then
            // started from the program's executable, and it begins with fresh shared data.
            Close();
            string applicationPath = Environment.ProcessPath;
            System.Diagnostics.Process.Start(applicationPath);
        }
        private void menuOpen_Click(object sender, RoutedEventArgs e)
        {
            // The save prompt appears only when a file is already open. Yes saves to that file
            // before the new one loads, No goes straight on, and Cancel or closing the box stops
            // the open.
            if (NameFile != null)
            {
                MessageBoxResult result = MessageBox.Show("Do you want to save your changes?", "FRP Beam", MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
                if (result == MessageBoxResult.Yes) menuSave_Click(sender, e);
                else if (result == MessageBoxResult.No)
                { }
                else return;
            }

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "File|*.BeamShearFRP";
            openFileDialog.Title = "Open file...";
            // Only a confirmed dialog loads anything. The chosen path replaces NameFile before
            // btnDefault_Click reads it. The title changes only through that load.
            if (openFileDialog.ShowDialog() == true)
            {
                if (openFileDialog.FileName != null)
                {
                    string fileName = openFileDialog.FileName;
                    NameFile = fileName;

                    btnDefault_Click(sender, e);
                }
            }
        }
        /// <summary>
        /// Saves to the current file when there is one, and otherwise falls back to Save As so the
        /// user picks a path. A failed write with an IOException is reported in a message box and
        /// leaves the file name as it was.
        /// </summary>
        private void menuSave_Click(object sender, RoutedEventArgs e)
        {
            if (NameFile != null)
            {
                try
                {
                    SaveDataBin saveDataBin = new SaveDataBin();
                    saveDataBin.SaveData(NameFile);
                    MessageBox.Show("Your changes were saved into the program", "FRP Beam", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                catch (IOException ex)
                {
                    MessageBox.Show(ex.Message, "FRP Beam", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else { menuSaveAs_Click(sender, e); }
        }
        /// <summary>
        /// NameFile and the title are updated only after SaveData returns. A write that fails with
        /// an IOException therefore leaves the previous file name in place. Cancelling the dialog
        /// changes nothing.
        /// </summary>
        private void menuSaveAs_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "File|*.BeamShearFRP";
            saveFileDialog.Title = "Save file...";
            if (saveFileDialog.ShowDialog() == true)
            {
                if (saveFileDialog.FileName != null)
                {
                    string fileName = saveFileDialog.FileName;
                    try
                    {
                        SaveDataBin saveDataBin = new SaveDataBin();
                        saveDataBin.SaveData(fileName);

                        NameFile = fileName;
                        Title = NameFile;
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show(ex.Message, "FRP Beam", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Close raises Window_Closing, so exiting from the menu goes through the same save prompt
        /// as the window's close button.
        /// </summary>
        private void menuExit_Click(object sender, RoutedEventArgs e)
        { Close(); }
        /// <summary>
        /// Decides whether the window may close. Yes saves to the current file, or asks for a path
        /// when there is none. Dismissing that dialog cancels the close so no changes are lost
        /// silently. No closes without saving.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Do you want to save your changes?", "FRP Beam", MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
            if (result == MessageBoxResult.Yes)
            {
                try
                {
                    if (NameFile != null)
                    {
                        SaveDataBin saveDataBin = new SaveDataBin();
                        saveDataBin.SaveData(NameFile);
                    }
                    else
                    {
                        // This Save As path writes the file but does not set NameFile or the
                        // title, because the window is about to close anyway.
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "File|*.BeamShearFRP";
                        saveFileDialog.Title = "Save file...";
                        if (saveFileDialog.ShowDialog() == true)
                        {
                            if (saveFileDialog.FileName != null)
                            {
                                string fileName = saveFileDialog.FileName;
                                SaveDataBin saveDataBin = new SaveDataBin();
                                saveDataBin.SaveData(fileName);
                            }
                        }
                        else { e.Cancel = true; }
                    }
                }
                catch (IOException ex)
                {
                    MessageBox.Show(ex.Message, "FRP Beam", MessageBoxButton.OK, MessageBoxImage.Error);
                    // Keeping the window open after an IOException lets the user retry the save or
                    // choose another path, instead of losing the data.
                    e.Cancel = true;
                }
            }
            else if (result == MessageBoxResult.No)
            { 
            }
            else
            {
                // Cancel, which a YesNoCancel box also returns when it is closed without a choice,
                // keeps the window open.
                e.Cancel = true;
            }
        }
        #endregion
    }
}

using System;
using DataReinforcedConcrete;

namespace FRP_BeamShear.Variables
{
    /// <summary>
    /// The whole project. GeneralData is the one the windows, the solvers, the report and the
    /// drawing read; Save and Open copy it through Input.
    /// </summary>
    [Serializable]
    public class VariableGeneral : VariableBase
    {
        public static VariableGeneral GeneralData = new VariableGeneral();

        #region Private
        private string _NameFile;
        private string _DesignStandard;
        private Information _Information = new Information();
        private VariableBeam _VariableBeam = new VariableBeam();
        private VariableStrength _VariableStrength = new VariableStrength();
        #endregion

        #region Methods
        /// <summary>
        /// Copies values into the existing objects, which the main window holds and listens to.
        /// NameFile is not copied: a loaded file keeps the name it was opened under.
        /// </summary>
        public void Input(VariableGeneral DataInput)
        {
            this.DesignStandard = DataInput.DesignStandard;
            this.Information.Input(DataInput.Information);
            this.VariableBeam.Input(DataInput.VariableBeam);
            this.VariableStrength.Input(DataInput.VariableStrength);
        }

        /// <summary>
        /// True when every input the solvers and the drawing cannot do without is given: the design
        /// standard, the section, the concrete and its factor, the crack angle, the FRP material and
        /// its factor, the laminate and its layout (a length that holds a strip at least), and the
        /// required shear.
        /// </summary>
        public bool CheckParameterNull()
        {
            VariableBeam Beam = this.VariableBeam;
            ParameterFRP FRP = Beam.FRP.Parameter;
            if (this.DesignStandard == null || Beam.b <= 0 || Beam.h <= 0 || Beam.d <= 0 ||
                Beam.Concrete.Class == null || Beam.Concrete.FactorPartial <= 0 || Beam.Concrete.Delta <= 0 ||
                !Beam.FRP.Material.CheckStatus || Beam.FRP.Material.FactorPartial <= 0 ||
                FRP.FRPConfiguration == null || FRP.FRPTypeStrengthened == null || FRP.tf <= 0 || FRP.nfl <= 0 ||
                FRP.wf <= 0 || FRP.sf <= 0 || FRP.dfv <= 0 || FRP.Alpha <= 0 || FRP.nf <= 0 ||
                this.VariableStrength.Vrd <= 0)
                return false;
            return true;
        }
        #endregion

        #region Properties
        public string NameFile
        {
            get { return this._NameFile; }
            set
            {
                this._NameFile = value;
                this.OnPropertyChanged("NameFile");
            }
        }
        /// <summary>
        /// One of FRP_Beam.VariablesConstant.DesignStandard.NameStandard's names.
        /// </summary>
        public string DesignStandard
        {
            get { return this._DesignStandard; }
            set
            {
                this._DesignStandard = value;
                this.OnPropertyChanged("DesignStandard");
            }
        }
        public Information Information
        {
            get { return this._Information; }
            set { this._Information = value; }
        }
        public VariableBeam VariableBeam
        {
            get { return this._VariableBeam; }
            set { this._VariableBeam = value; }
        }
        public VariableStrength VariableStrength
        {
            get { return this._VariableStrength; }
            set { this._VariableStrength = value; }
        }
        #endregion
    }
}

using System;
using DataReinforcedConcrete;

namespace FRB_BeamBending.Variables
{
    /// <summary>
    /// The whole project. GeneralData is the one the windows, the solvers, the reports and the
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
        private ParameterBeam _BeamParameter = new ParameterBeam();
        private ParameterLoad _LoadParameter = new ParameterLoad();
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
            this.BeamParameter.Input(DataInput.BeamParameter);
            this.LoadParameter.Input(DataInput.LoadParameter);
        }

        /// <summary>
        /// True when every input the solvers cannot do without is given: the design standard, the
        /// section, the three materials with their partial factors, the tension bars, the laminate and
        /// the factored moment.
        /// </summary>
        public bool CheckParameterNull()
        {
            ParameterBeam Beam = this.BeamParameter;
            if (this.DesignStandard == null || Beam.b <= 0 || Beam.h <= 0 ||
                Beam.Concrete.Class == null || Beam.Steel.Material.Class == null || !Beam.FRP.Material.CheckStatus ||
                Beam.Steel.ParameterAs1.As <= 0 || Beam.FRP.Parameter.wf <= 0 || Beam.FRP.Parameter.tf <= 0 ||
                Beam.Concrete.FactorPartial <= 0 || Beam.Steel.Material.FactorPartial <= 0 || Beam.FRP.Material.FactorPartial <= 0 ||
                this.LoadParameter.Mrd <= 0)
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
        public ParameterBeam BeamParameter
        {
            get { return this._BeamParameter; }
            set { this._BeamParameter = value; }
        }
        public ParameterLoad LoadParameter
        {
            get { return this._LoadParameter; }
            set { this._LoadParameter = value; }
        }
        #endregion
    }
}

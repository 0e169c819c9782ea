using System;
using DataReinforcedConcrete;

namespace FRB_BeamBending.Variables
{
    /// <summary>
    /// Size of the laminate: width wf in m, thickness tf in mm.
    /// </summary>
    [Serializable]
    public class ParameterFRP : VariableBase
    {
        #region Private
        private double _wf;
        private double _tf;
        #endregion

        #region Methods
        public void Input(ParameterFRP DataInput)
        {
            this.wf = DataInput.wf;
            this.tf = DataInput.tf;
        }
        #endregion

        #region Properties
        public double wf
        {
            get { return this._wf; }
            set
            {
                this._wf = value;
                this.OnPropertyChanged("wf");
            }
        }
        public double tf
        {
            get { return this._tf; }
            set
            {
                this._tf = value;
                this.OnPropertyChanged("tf");
            }
        }
        /// <summary>
        /// Area in mm², as the report prints it: 1.2 mm × 0.05 m × 1000 = 60 mm².
        /// </summary>
        public double Af { get { return this.tf * this.wf * 1000; } }
        #endregion
    }
}

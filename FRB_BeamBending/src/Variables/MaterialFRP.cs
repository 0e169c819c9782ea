using System;
using DataReinforcedConcrete;

namespace FRB_BeamBending.Variables
{
    /// <summary>
    /// The laminate's material: the values of the chosen type plus the partial factor typed in the
    /// main window. CheckStatus tells that a type has been chosen.
    /// </summary>
    [Serializable]
    public class MaterialFRP : VariableFRP
    {
        #region Private
        private double _FactorPartial;
        private bool _CheckStatus;
        #endregion

        #region Methods
        public void Input(MaterialFRP DataInput)
        {
            base.Input(DataInput);
            this.FactorPartial = DataInput.FactorPartial;
            this.CheckStatus = DataInput.CheckStatus;
        }
        #endregion

        #region Properties
        public double FactorPartial
        {
            get { return this._FactorPartial; }
            set
            {
                this._FactorPartial = value;
                this.OnPropertyChanged("FactorPartial");
            }
        }
        public bool CheckStatus
        {
            get { return this._CheckStatus; }
            set
            {
                this._CheckStatus = value;
                this.OnPropertyChanged("CheckStatus");
            }
        }
        #endregion
    }
}

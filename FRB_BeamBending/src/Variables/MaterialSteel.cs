using System;
using DataReinforcedConcrete;

namespace FRB_BeamBending.Variables
{
    /// <summary>
    /// The bars' steel: the values of the chosen grade plus the partial factor typed in the main
    /// window. Choosing a grade copies only the grade's values, so the factor is kept.
    /// </summary>
    [Serializable]
    public class MaterialSteel : VariableSteel
    {
        #region Private
        private double _FactorPartial;
        #endregion

        #region Methods
        public void Input(MaterialSteel DataInput)
        {
            base.Input(DataInput);
            this.FactorPartial = DataInput.FactorPartial;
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
        #endregion
    }
}

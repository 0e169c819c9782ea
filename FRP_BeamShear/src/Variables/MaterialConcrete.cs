using System;
using DataReinforcedConcrete;

namespace FRP_BeamShear.Variables
{
    /// <summary>
    /// The beam's concrete: the values of the chosen class plus the partial factor and the crack
    /// angle Delta (θ, in degrees) typed in the main window.
    /// </summary>
    [Serializable]
    public class MaterialConcrete : VariableConcrete
    {
        #region Private
        private double _FactorPartial;
        private double _Delta;
        #endregion

        #region Methods
        public void Input(MaterialConcrete DataInput)
        {
            base.Input(DataInput);
            this.FactorPartial = DataInput.FactorPartial;
            this.Delta = DataInput.Delta;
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
        public double Delta
        {
            get { return this._Delta; }
            set
            {
                this._Delta = value;
                this.OnPropertyChanged("Delta");
            }
        }
        #endregion
    }
}

/*
 * Extends a concrete class with the creep and partial factors. Choosing a class calls the base
 * Input, which replaces only the class values, so the factors survive a change of class.
 */
using System;
using DataReinforcedConcrete;

namespace FRB_BeamBending.Variables
{
    /// <summary>
    /// The beam's concrete: the values of the chosen class plus the factors typed in the main
    /// window.
    /// </summary>
    [Serializable]
    public class MaterialConcrete : VariableConcrete
    {
        #region Private
        private double _FactorCreep;
        private double _FactorPartial;
        #endregion

        #region Methods
        public void Input(MaterialConcrete DataInput)
        {
            // The base copy covers the six class values; only this overload also copies the
            // factors below.
            base.Input(DataInput);
            this.FactorCreep = DataInput.FactorCreep;
            this.FactorPartial = DataInput.FactorPartial;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Printed as φ_e, the creep coefficient, in the Word report.
        /// </summary>
        public double FactorCreep
        {
            get { return this._FactorCreep; }
            set
            {
                this._FactorCreep = value;
                this.OnPropertyChanged("FactorCreep");
            }
        }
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

using System;
using DataReinforcedConcrete;

namespace FRB_BeamBending.Variables
{
    /// <summary>
    /// Moments in kNm: Mo acts when the laminate is bonded, Mdl and Mll are the dead- and live-load
    /// moments. Ms, Mus and Mrd are the combinations the report prints, recomputed whenever a
    /// moment or a factor changes.
    /// </summary>
    [Serializable]
    public class ParameterLoad : VariableBase
    {
        #region Private
        private double _Mo;
        private double _Mdl;
        private double _Mll;
        private double _FactorDL;
        private double _FactorLL;

        private double _Ms;
        private double _Mus;
        private double _Mrd;
        #endregion

        #region Methods
        public void Input(ParameterLoad DataInput)
        {
            this.Mo = DataInput.Mo;
            this.Mdl = DataInput.Mdl;
            this.Mll = DataInput.Mll;
            this.FactorDL = DataInput.FactorDL;
            this.FactorLL = DataInput.FactorLL;
        }
        #endregion

        #region Properties
        public double Mo
        {
            get { return this._Mo; }
            set
            {
                this._Mo = value;
                this.OnPropertyChanged("Mo");
            }
        }
        public double Mdl
        {
            get { return this._Mdl; }
            set
            {
                this._Mdl = value;
                CalMoment();
                this.OnPropertyChanged("Mdl");
            }
        }
        public double Mll
        {
            get { return this._Mll; }
            set
            {
                this._Mll = value;
                CalMoment();
                this.OnPropertyChanged("Mll");
            }
        }
        public double FactorDL
        {
            get { return this._FactorDL; }
            set
            {
                this._FactorDL = value;
                CalMoment();
                this.OnPropertyChanged("FactorDL");
            }
        }
        public double FactorLL
        {
            get { return this._FactorLL; }
            set
            {
                this._FactorLL = value;
                CalMoment();
                this.OnPropertyChanged("FactorLL");
            }
        }
        /// <summary>
        /// Service-load moment.
        /// </summary>
        public double Ms
        {
            get { return this._Ms; }
            private set
            {
                this._Ms = value;
                this.OnPropertyChanged("Ms");
            }
        }
        /// <summary>
        /// Unstrengthened moment limit: the existing beam must carry it without the laminate.
        /// </summary>
        public double Mus
        {
            get { return this._Mus; }
            private set
            {
                this._Mus = value;
                this.OnPropertyChanged("Mus");
            }
        }
        /// <summary>
        /// Factored moment, the moment the strengthened beam must resist.
        /// </summary>
        public double Mrd
        {
            get { return this._Mrd; }
            private set
            {
                this._Mrd = value;
                this.OnPropertyChanged("Mrd");
            }
        }
        #endregion

        #region Calculation Custom
        /// <summary>
        /// Example: Mdl = 100, Mll = 50, factors 1.2 and 1.6 give Ms = 150, Mus = 147.5 and Mrd =
        /// 200.
        /// </summary>
        private void CalMoment()
        {
            this.Ms = 1.00 * this.Mdl + 1.00 * this.Mll;
            this.Mus = 1.10 * this.Mdl + 0.75 * this.Mll;
            this.Mrd = this.FactorDL * this.Mdl + this.FactorLL * this.Mll;
        }
        #endregion
    }
}

using System;

namespace DataReinforcedConcrete
{
    /// <summary>
    /// One FRP type: Ef in GPa, ftk in MPa, efu in % and the density D in g/cm³. Each public
    /// property is a column of the type list the dialog shows.
    /// </summary>
    [Serializable]
    public class VariableFRP : VariableBase
    {
        #region Private
        private string _Type;
        private double _Ef;
        private double _ftk;
        private double _efu;
        private double _D;
        #endregion

        #region Constructor
        public VariableFRP()
        { }

        public VariableFRP(string Type, double Ef, double ftk, double efu, double D)
        {
            this.Type = Type;
            this.Ef = Ef;
            this.ftk = ftk;
            this.efu = efu;
            this.D = D;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies the type values only, so whatever a derived material adds is kept.
        /// </summary>
        public void Input(VariableFRP DataInput)
        {
            this.Type = DataInput.Type;
            this.Ef = DataInput.Ef;
            this.ftk = DataInput.ftk;
            this.efu = DataInput.efu;
            this.D = DataInput.D;
        }
        #endregion

        #region Properties
        public string Type
        {
            get { return this._Type; }
            set
            {
                this._Type = value;
                this.OnPropertyChanged("Type");
            }
        }
        public double Ef
        {
            get { return this._Ef; }
            set
            {
                this._Ef = value;
                this.OnPropertyChanged("Ef");
            }
        }
        public double ftk
        {
            get { return this._ftk; }
            set
            {
                this._ftk = value;
                this.OnPropertyChanged("ftk");
            }
        }
        public double efu
        {
            get { return this._efu; }
            set
            {
                this._efu = value;
                this.OnPropertyChanged("efu");
            }
        }
        public double D
        {
            get { return this._D; }
            set
            {
                this._D = value;
                this.OnPropertyChanged("D");
            }
        }
        #endregion
    }
}

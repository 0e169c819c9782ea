using System;

namespace DataReinforcedConcrete
{
    /// <summary>
    /// One reinforcing steel grade: fyk and ftkc in MPa, Es in GPa. Each public property is a
    /// column of the grade list the dialog shows.
    /// </summary>
    [Serializable]
    public class VariableSteel : VariableBase
    {
        #region Private
        private string _Class;
        private double _fyk;
        private double _ftkc;
        private double _Es;
        #endregion

        #region Constructor
        public VariableSteel()
        { }

        public VariableSteel(string Class, double fyk, double ftkc, double Es)
        {
            this.Class = Class;
            this.fyk = fyk;
            this.ftkc = ftkc;
            this.Es = Es;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies the grade values only, so whatever a derived material adds is kept.
        /// </summary>
        public void Input(VariableSteel DataInput)
        {
            this.Class = DataInput.Class;
            this.fyk = DataInput.fyk;
            this.ftkc = DataInput.ftkc;
            this.Es = DataInput.Es;
        }
        #endregion

        #region Properties
        public string Class
        {
            get { return this._Class; }
            set
            {
                this._Class = value;
                this.OnPropertyChanged("Class");
            }
        }
        public double fyk
        {
            get { return this._fyk; }
            set
            {
                this._fyk = value;
                this.OnPropertyChanged("fyk");
            }
        }
        /// <summary>
        /// Characteristic tensile strength.
        /// </summary>
        public double ftkc
        {
            get { return this._ftkc; }
            set
            {
                this._ftkc = value;
                this.OnPropertyChanged("ftkc");
            }
        }
        public double Es
        {
            get { return this._Es; }
            set
            {
                this._Es = value;
                this.OnPropertyChanged("Es");
            }
        }
        #endregion
    }
}

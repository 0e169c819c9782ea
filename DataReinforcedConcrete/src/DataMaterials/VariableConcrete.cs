/*
 * Holds one concrete strength class as a record that reports its changes. The six-argument
 * constructor builds the rows of Concrete.listData. Input copies such a row into an existing
 * object, as ParameterBeam.SelectedClassConcrete does for the beam's MaterialConcrete. Every
 * setter stores its field and then passes its own property name to OnPropertyChanged, so the
 * constructor and Input notify once per value.
 */
using System;

namespace DataReinforcedConcrete
{
    /// <summary>
    /// One concrete strength class: fck and fckcube in MPa, fctm in MPa, Ecm in GPa and ecu2 in ‰.
    /// Each public property is a column of the class list the dialog shows.
    /// </summary>
    [Serializable]
    public class VariableConcrete : VariableBase
    {
        #region Private
        private string _Class;
        private double _fck;
        private double _fckcube;
        private double _fctm;
        private double _Ecm;
        private double _ecu2;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves Class null and every number 0 until values are set or copied in.
        /// </summary>
        public VariableConcrete()
        { }

        /// <summary>
        /// Assigns through the properties rather than the fields, so each value passes through its
        /// setter; for example, the C30/37 row gives fck 30 and fckcube 37.
        /// </summary>
        public VariableConcrete(string Class, double fck, double fckcube, double fctm, double Ecm, double ecu2)
        {
            this.Class = Class;
            this.fck = fck;
            this.fckcube = fckcube;
            this.fctm = fctm;
            this.Ecm = Ecm;
            this.ecu2 = ecu2;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies the class values only, so whatever a derived material adds is kept.
        /// </summary>
        public void Input(VariableConcrete DataInput)
        {
            // A null DataInput throws on this first read, before anything is copied.
            this.Class = DataInput.Class;
            this.fck = DataInput.fck;
            this.fckcube = DataInput.fckcube;
            this.fctm = DataInput.fctm;
            this.Ecm = DataInput.Ecm;
            this.ecu2 = DataInput.ecu2;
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
        public double fck
        {
            get { return this._fck; }
            set
            {
                this._fck = value;
                this.OnPropertyChanged("fck");
            }
        }
        public double fckcube
        {
            get { return this._fckcube; }
            set
            {
                this._fckcube = value;
                this.OnPropertyChanged("fckcube");
            }
        }
        public double fctm
        {
            get { return this._fctm; }
            set
            {
                this._fctm = value;
                this.OnPropertyChanged("fctm");
            }
        }
        public double Ecm
        {
            get { return this._Ecm; }
            set
            {
                this._Ecm = value;
                this.OnPropertyChanged("Ecm");
            }
        }
        /// <summary>
        /// Ultimate compressive strain in ‰: 3.5 for classes up to C50/60 in Concrete.listData,
        /// falling to 2.6 for C80/95 and C90/105.
        /// </summary>
        public double ecu2
        {
            get { return this._ecu2; }
            set
            {
                this._ecu2 = value;
                this.OnPropertyChanged("ecu2");
            }
        }
        #endregion
    }
}

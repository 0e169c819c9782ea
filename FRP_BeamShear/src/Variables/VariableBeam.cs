using System;
using DataReinforcedConcrete;

namespace FRP_BeamShear.Variables
{
    /// <summary>
    /// The beam section, in m, and its materials: the web width b, the depth h, the slab thickness
    /// hf and the effective depth d. h and d are handed on to the laminate, which rises from the
    /// soffit to d_fv above the tension steel.
    /// </summary>
    [Serializable]
    public class VariableBeam : VariableBase
    {
        #region Private
        private double _b;
        private double _h;
        private double _hf;
        private double _d;

        private int _indexClassConcrete;
        private MaterialConcrete _Concrete = new MaterialConcrete();
        private ReinforcingFRP _FRP = new ReinforcingFRP();
        #endregion

        #region Methods
        /// <summary>
        /// Copies values into the existing objects, so references held elsewhere stay valid.
        /// </summary>
        public void Input(VariableBeam DataInput)
        {
            this.b = DataInput.b;
            this.h = DataInput.h;
            this.hf = DataInput.hf;
            this.d = DataInput.d;

            this.Concrete.Input(DataInput.Concrete);
            this.IndexClassConcrete = DataInput.IndexClassConcrete;
            this.FRP.Input(DataInput.FRP);
        }
        #endregion

        #region Properties
        public double b
        {
            get { return this._b; }
            set
            {
                this._b = value;
                this.OnPropertyChanged("b");
            }
        }
        public double h
        {
            get { return this._h; }
            set
            {
                this._h = value;
                this.FRP.Parameter.h = value;
                this.OnPropertyChanged("h");
            }
        }
        public double hf
        {
            get { return this._hf; }
            set
            {
                this._hf = value;
                this.OnPropertyChanged("hf");
            }
        }
        public double d
        {
            get { return this._d; }
            set
            {
                this._d = value;
                this.FRP.Parameter.d = value;
                this.OnPropertyChanged("d");
            }
        }
        public MaterialConcrete Concrete
        {
            get { return this._Concrete; }
            set { this._Concrete = value; }
        }
        public ReinforcingFRP FRP
        {
            get { return this._FRP; }
            set { this._FRP = value; }
        }
        #endregion

        #region Selection
        /// <summary>
        /// Choosing a class of Concrete.listData copies its values into Concrete and keeps the
        /// factor and the angle; a class not in the list changes nothing.
        /// </summary>
        public string SelectedClassConcrete
        {
            get { return this.Concrete.Class; }
            set
            {
                int i = DataReinforcedConcrete.DataMaterials.Concrete.listData.FindIndex(x => x.Class == value);
                if (i >= 0)
                {
                    this.Concrete.Input(DataReinforcedConcrete.DataMaterials.Concrete.listData[i]);
                    this.IndexClassConcrete = i;
                }
                this.OnPropertyChanged("SelectedClassConcrete");
            }
        }
        public int IndexClassConcrete
        {
            get { return this._indexClassConcrete; }
            private set
            {
                this._indexClassConcrete = value;
                this.OnPropertyChanged("IndexClassConcrete");
            }
        }
        #endregion
    }
}

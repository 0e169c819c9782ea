using System;
using DataReinforcedConcrete;
using DataReinforcedConcrete.DataMaterials;

namespace FRB_BeamBending.Variables
{
    /// <summary>
    /// The beam section and its materials. b, h, beff and hf are in m; cover, stirrup and bar
    /// spacing in mm. The section values the bars are laid in are handed on to both bar sets of
    /// Steel, in mm.
    /// </summary>
    [Serializable]
    public class ParameterBeam : VariableBase
    {
        /// <summary>
        /// The cell chosen in the minimum cover table, by structural class (row) and exposure
        /// class (column).
        /// </summary>
        [Serializable]
        public class ConcCoverMin : VariableBase
        {
            private int _IndexRow;
            private int _IndexColumn;

            public void Input(ConcCoverMin DataInput)
            {
                this.IndexRow = DataInput.IndexRow;
                this.IndexColumn = DataInput.IndexColumn;
            }

            public int IndexRow
            {
                get { return this._IndexRow; }
                set
                {
                    this._IndexRow = value;
                    this.OnPropertyChanged("IndexRow");
                }
            }
            public int IndexColumn
            {
                get { return this._IndexColumn; }
                set
                {
                    this._IndexColumn = value;
                    this.OnPropertyChanged("IndexColumn");
                }
            }
            /// <summary>
            /// Minimum cover in mm, e.g. 15 for S4 and XC1.
            /// </summary>
            public int cmin
            {
                get { return ConcreteCover.Data.listData[this.IndexRow].Cover(this.IndexColumn); }
            }
        }

        #region Private
        private double _b;
        private double _h;
        private double _beff;
        private double _hf;
        private double _cnom;
        private int _Dstirrup;
        private double _a;

        private string _SelectedClassConcrete;
        private int _indexClassConcrete;
        private ConcCoverMin _cmin = new ConcCoverMin();
        private MaterialConcrete _Concrete = new MaterialConcrete();
        private ReinforcingSteel _Steel = new ReinforcingSteel();
        private ReinforcingFRP _FRP = new ReinforcingFRP();
        #endregion

        #region Methods
        /// <summary>
        /// Copies values into the existing objects, so references held elsewhere stay valid. The
        /// section goes first: the bar sets then copy their bars onto the cover, stirrup and
        /// spacing already handed on.
        /// </summary>
        public void Input(ParameterBeam DataInput)
        {
            this.b = DataInput.b;
            this.h = DataInput.h;
            this.beff = DataInput.beff;
            this.hf = DataInput.hf;
            this.cnom = DataInput.cnom;
            this.Dstirrup = DataInput.Dstirrup;
            this.a = DataInput.a;

            this.cmin.Input(DataInput.cmin);
            this.Concrete.Input(DataInput.Concrete);
            // Reselecting by the copied class sets IndexClassConcrete, as ReinforcingSteel does.
            this.SelectedClassConcrete = Concrete.Class;
            this.Steel.Input(DataInput.Steel);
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
                this.Steel.ParameterAs1.bs = value * 1000;
                this.Steel.ParameterAs2.bs = value * 1000;
                this.OnPropertyChanged("b");
            }
        }
        public double h
        {
            get { return this._h; }
            set
            {
                this._h = value;
                this.Steel.ParameterAs1.h = value * 1000;
                this.Steel.ParameterAs2.h = value * 1000;
                this.OnPropertyChanged("h");
            }
        }
        /// <summary>
        /// Effective flange width; a flange wider than the web makes a T-beam.
        /// </summary>
        public double beff
        {
            get { return this._beff; }
            set
            {
                this._beff = value;
                this.OnPropertyChanged("beff");
            }
        }
        /// <summary>
        /// Flange (slab) thickness.
        /// </summary>
        public double hf
        {
            get { return this._hf; }
            set
            {
                this._hf = value;
                this.OnPropertyChanged("hf");
            }
        }
        /// <summary>
        /// Web depth below the flange.
        /// </summary>
        public double hw { get { return this.h - this.hf; } }
        public bool CheckBeamT { get { return this.beff > this.b && this.hf > 0; } }
        /// <summary>
        /// Nominal cover, to the stirrup.
        /// </summary>
        public double cnom
        {
            get { return this._cnom; }
            set
            {
                this._cnom = value;
                this.Steel.ParameterAs1.cnom = value;
                this.Steel.ParameterAs2.cnom = value;
                this.OnPropertyChanged("cnom");
            }
        }
        public int Dstirrup
        {
            get { return this._Dstirrup; }
            set
            {
                this._Dstirrup = value;
                this.Steel.ParameterAs1.Dstirrup = value;
                this.Steel.ParameterAs2.Dstirrup = value;
                this.OnPropertyChanged("Dstirrup");
            }
        }
        /// <summary>
        /// Clear spacing between bars and between rows.
        /// </summary>
        public double a
        {
            get { return this._a; }
            set
            {
                this._a = value;
                this.Steel.ParameterAs1.a = value;
                this.Steel.ParameterAs2.a = value;
                this.OnPropertyChanged("a");
            }
        }
        public ConcCoverMin cmin
        {
            get { return this._cmin; }
            set { this._cmin = value; }
        }
        public MaterialConcrete Concrete
        {
            get { return this._Concrete; }
            set { this._Concrete = value; }
        }
        public ReinforcingSteel Steel
        {
            get { return this._Steel; }
            set { this._Steel = value; }
        }
        public ReinforcingFRP FRP
        {
            get { return this._FRP; }
            set { this._FRP = value; }
        }
        #endregion

        #region Selection
        public string SelectedClassConcrete
        {
            get { return this._SelectedClassConcrete = Concrete.Class; }
            set
            {
                this._SelectedClassConcrete = value;
                // The first matching class is copied in; with no match the concrete and index
                // are left unchanged.
                for (int i = 0; i < DataReinforcedConcrete.DataMaterials.Concrete.listData.Count; i++)
                    if (value == DataReinforcedConcrete.DataMaterials.Concrete.listData[i].Class)
                    {
                        this.Concrete.Input(DataReinforcedConcrete.DataMaterials.Concrete.listData[i]);
                        this.IndexClassConcrete = i;
                        break;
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

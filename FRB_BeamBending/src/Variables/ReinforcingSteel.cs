/*
 * Groups a steel material with two bar sets, ParameterAs1 and ParameterAs2, and lets the user pick
 * the steel class by name from the Steel catalog. The beam calculation takes the effective depth
 * ds and the area of ParameterAs1 as the tension steel, and the face distance d and the area of
 * ParameterAs2 as the compression steel.
 */
using System;
using DataReinforcedConcrete;
using DataReinforcedConcrete.DataMaterials;

namespace FRB_BeamBending.Variables
{
    [Serializable]
    public class ReinforcingSteel : VariableBase
    {
        #region Private
        private string _SelectedClassSteel;
        private int _indexClass;
        private MaterialSteel _Material = new MaterialSteel();
        private ParameterSteel _ParameterAs1 = new ParameterSteel();
        private ParameterSteel _ParameterAs2 = new ParameterSteel();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ReinforcingSteel()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Nhập Thuộc tính
        /// </summary>
        /// <param name="DataInput"></param>
        public void Input(ReinforcingSteel DataInput)
        {
            this.Material.Input(DataInput.Material);
            this.ParameterAs1.Input(DataInput.ParameterAs1);
            this.ParameterAs2.Input(DataInput.ParameterAs2);
            // Reselecting by the loaded class looks it up in the catalog again, passes the
            // matching entry to Material.Input and restores IndexClass, which Input does not copy.
            this.SelectedClassSteel = Material.Class;
        }


        #endregion

        #region Properties
        public MaterialSteel Material
        {
            get { return this._Material; }
            set
            {
                this._Material = value;
            }
        }
        public ParameterSteel ParameterAs1
        {
            get { return this._ParameterAs1; }
            set
            {
                this._ParameterAs1 = value;
            }
        }
        public ParameterSteel ParameterAs2
        {
            get { return this._ParameterAs2; }
            set
            {
                this._ParameterAs2 = value;
            }
        }
        #endregion

        #region Selection
        public string SelectedClassSteel
        {
            // Read from the material each time, with the backing field only caching it.
            get { return this._SelectedClassSteel = Material.Class; }
            set
            {
                this._SelectedClassSteel = value;
                // Only the first matching class is taken; with no match, Material and IndexClass
                // are left unchanged.
                for (int i = 0; i < Steel.listData.Count; i++)
                    if (value == (Steel.listData[i] as VariableSteel).Class)
                    {
                        this.Material.Input(Steel.listData[i] as VariableSteel);
                        this.IndexClass = i;
                        break;
                    }
                this.OnPropertyChanged("SelectedClassSteel");
            }
        }
        public int IndexClass
        {
            get { return this._indexClass; }
            // Unlike the FRP index, setting this raises no change event.
            private set { this._indexClass = value; }
        }

        #endregion


    }
}

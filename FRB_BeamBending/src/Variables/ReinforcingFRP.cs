/*
 * Bundles an FRP material and its strip dimensions for one beam, and lets the user pick the
 * material by type name from the FRPBending catalog while tracking the chosen entry's index. Input
 * and SelectedType both write into the existing Material and Parameter objects through their Input
 * methods rather than replacing them.
 */
using System;
using DataReinforcedConcrete;
using DataReinforcedConcrete.DataMaterials;
namespace FRB_BeamBending.Variables
{
    [Serializable]
    public class ReinforcingFRP : VariableBase
    {
        #region Private
        private string _SelectedType;
        private int _indexType;
        private MaterialFRP _Material = new MaterialFRP();
        private ParameterFRP _Parameter = new ParameterFRP();
        #endregion

        #region Constructor
        public ReinforcingFRP()
        {

        }

        #endregion

        #region Methods
        /// <summary>
        /// Nhập Thuộc tính
        /// </summary>
        /// <param name="DataInput"></param>
        public void Input(ReinforcingFRP DataInput)
        {
            this.Material.Input(DataInput.Material);
            this.Parameter.Input(DataInput.Parameter);
            // The index goes with the material, so the type dialog reselects the opened file's
            // type.
            this.IndexType = DataInput.IndexType;
        }
        #endregion

        #region Properties
        public MaterialFRP Material
        {
            get { return this._Material; }
            set
            {
                this._Material = value;
            }
        }
        public ParameterFRP Parameter
        {
            get { return this._Parameter; }
            set
            {
                this._Parameter = value;

            }
        }
        #endregion

        #region Selection
        public string SelectedType
        {
            // Read from the material, so it reflects whatever was last loaded into it, not the
            // stored name.
            get { return this.Material.Type; }
            set
            {
                this._SelectedType = value;
                // The first catalog entry whose Type matches is loaded into Material and marked by
                // CheckStatus; with no match, the material and index stay as they were, but the
                // change event still fires.
                for (int i = 0; i < FRPBending.listData.Count; i++)
                    if (value == (FRPBending.listData[i] as VariableFRP).Type)
                    {
                        this.Material.Input(FRPBending.listData[i] as VariableFRP);
                        this.Material.CheckStatus = true;
                        this.IndexType = i;
                        break;
                    }
                this.OnPropertyChanged("SelectedType");
            }
        }
        public int IndexType
        {
            get { return this._indexType; }
            // Private, so only Input and SelectedType move it; it raises its own change event.
            private set
            {
                this._indexType = value;
                this.OnPropertyChanged("IndexType");
            }
        }
        #endregion
    }
}

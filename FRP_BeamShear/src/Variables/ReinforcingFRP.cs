/*
 * Holds the FRP material and the laminate parameters, and fills the material from a named list
 * entry. Setting SelectedType looks the name up in FRPBending.listData and, on a match, copies
 * that entry into Material, marks it chosen and records its list position in IndexType, which
 * raises its own change notice. Input copies another instance into the existing Material and
 * Parameter objects rather than replacing them.
 */
using System;
using DataReinforcedConcrete;
using DataReinforcedConcrete.DataMaterials;
using MaterialFRP = FRB_BeamBending.Variables.MaterialFRP;

namespace FRP_BeamShear.Variables
{
    /// <summary>
    /// The FRP material and the laminate laid on the beam.
    /// </summary>
    [Serializable]
    public class ReinforcingFRP : VariableBase
    {
        #region Private
        private int _indexType;
        private MaterialFRP _Material = new MaterialFRP();
        private ParameterFRP _Parameter = new ParameterFRP();
        #endregion

        #region Methods
        public void Input(ReinforcingFRP DataInput)
        {
            this.Material.Input(DataInput.Material);
            this.Parameter.Input(DataInput.Parameter);
            // Copied directly, so the list lookup in SelectedType does not run on input.
            this.IndexType = DataInput.IndexType;
        }
        #endregion

        #region Properties
        public MaterialFRP Material
        {
            get { return this._Material; }
            set { this._Material = value; }
        }
        public ParameterFRP Parameter
        {
            get { return this._Parameter; }
            set { this._Parameter = value; }
        }
        #endregion

        #region Selection
        /// <summary>
        /// Choosing a type of FRPBending.listData copies its values into Material and keeps the
        /// partial factor; a type not in the list changes nothing.
        /// </summary>
        public string SelectedType
        {
            get { return this.Material.Type; }
            set
            {
                // FindIndex gives -1 when no entry matches; with duplicate type names the first
                // one wins.
                int i = FRPBending.listData.FindIndex(x => x.Type == value);
                if (i >= 0)
                {
                    this.Material.Input(FRPBending.listData[i]);
                    // CheckParameterNull in VariableGeneral rejects the inputs while this flag is
                    // false.
                    this.Material.CheckStatus = true;
                    this.IndexType = i;
                }
                this.OnPropertyChanged("SelectedType");
            }
        }
        public int IndexType
        {
            get { return this._indexType; }
            // Private so the index only changes alongside Material, through SelectedType or Input.
            private set
            {
                this._indexType = value;
                this.OnPropertyChanged("IndexType");
            }
        }
        #endregion
    }
}

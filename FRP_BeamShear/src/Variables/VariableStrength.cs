using System;
using DataReinforcedConcrete;

namespace FRP_BeamShear.Variables
{
    /// <summary>
    /// Shear forces in kN: Vo is what the existing section carries (V_c + V_s), Vrd the design
    /// shear the strengthened section must carry (V_rq in the report).
    /// </summary>
    [Serializable]
    public class VariableStrength : VariableBase
    {
        #region Private
        private double _Vo;
        private double _Vrd;
        #endregion

        #region Methods
        public void Input(VariableStrength DataInput)
        {
            this.Vo = DataInput.Vo;
            this.Vrd = DataInput.Vrd;
        }
        #endregion

        #region Properties
        public double Vo
        {
            get { return this._Vo; }
            set
            {
                this._Vo = value;
                this.OnPropertyChanged("Vo");
            }
        }
        public double Vrd
        {
            get { return this._Vrd; }
            set
            {
                this._Vrd = value;
                this.OnPropertyChanged("Vrd");
            }
        }
        #endregion
    }
}

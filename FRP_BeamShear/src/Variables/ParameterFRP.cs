using System;
using DataReinforcedConcrete;

namespace FRP_BeamShear.Variables
{
    /// <summary>
    /// The laminate and its layout along the beam. Lengths are in m but the ply thickness tf, in
    /// mm; Alpha, the fibre angle to the beam axis, is in degrees. Strips (or the widths of a
    /// sheet) are laid from the beam end over the length l, sf apart.
    /// </summary>
    [Serializable]
    public class ParameterFRP : VariableBase
    {
        /// <summary>
        /// The choices of FRPConfiguration: U-wrap, then bonded to the two sides.
        /// </summary>
        public static readonly string[] ListFRPConfiguration = { "U-wrap", "Two sides bonded" };
        /// <summary>
        /// The choices of FRPTypeStrengthened: continuous sheet, then strips.
        /// </summary>
        public static readonly string[] ListFRPTypeStrengthened = { "Continuous FRP sheet", "FRP strips" };

        #region Private
        private string _FRPConfiguration;
        private string _FRPTypeStrengthened;
        private string _FRPGrade;
        private double _tf;
        private int _nfl;
        private double _wf;
        private double _l;
        private double _dfv;
        private double _Alpha;
        private double _sf;
        private double _h;
        private double _d;
        #endregion

        #region Methods
        public void Input(ParameterFRP DataInput)
        {
            this.FRPConfiguration = DataInput.FRPConfiguration;
            this.FRPTypeStrengthened = DataInput.FRPTypeStrengthened;
            this.FRPGrade = DataInput.FRPGrade;
            this.tf = DataInput.tf;
            this.nfl = DataInput.nfl;
            this.wf = DataInput.wf;
            this.l = DataInput.l;
            this.dfv = DataInput.dfv;
            this.Alpha = DataInput.Alpha;
            this.sf = DataInput._sf;
            this.h = DataInput.h;
            this.d = DataInput.d;
        }
        #endregion

        #region Properties
        public string FRPConfiguration
        {
            get { return this._FRPConfiguration; }
            set
            {
                this._FRPConfiguration = value;
                this.OnPropertyChanged("FRPConfiguration");
            }
        }
        /// <summary>
        /// False for a U-wrap, true for FRP bonded to the two sides.
        /// </summary>
        public bool boFRPConfiguration { get { return this.FRPConfiguration == ListFRPConfiguration[1]; } }
        public string FRPTypeStrengthened
        {
            get { return this._FRPTypeStrengthened; }
            set
            {
                this._FRPTypeStrengthened = value;
                this.OnPropertyChanged("FRPTypeStrengthened");
                this.OnPropertyChanged("sf");
            }
        }
        /// <summary>
        /// False for a continuous sheet, true for strips.
        /// </summary>
        public bool boFRPTypeStrengthened { get { return this.FRPTypeStrengthened == ListFRPTypeStrengthened[1]; } }
        public string FRPGrade
        {
            get { return this._FRPGrade; }
            set
            {
                this._FRPGrade = value;
                this.OnPropertyChanged("FRPGrade");
            }
        }
        /// <summary>
        /// Thickness of one ply, in mm.
        /// </summary>
        public double tf
        {
            get { return this._tf; }
            set
            {
                this._tf = value;
                this.OnPropertyChanged("tf");
            }
        }
        /// <summary>
        /// Number of plies.
        /// </summary>
        public int nfl
        {
            get { return this._nfl; }
            set
            {
                this._nfl = value;
                this.OnPropertyChanged("nfl");
            }
        }
        public double wf
        {
            get { return this._wf; }
            set
            {
                this._wf = value;
                this.OnPropertyChanged("wf");
                this.OnPropertyChanged("sf");
            }
        }
        /// <summary>
        /// Length of beam to strengthen, from the beam end.
        /// </summary>
        public double l
        {
            get { return this._l; }
            set
            {
                this._l = value;
                this.OnPropertyChanged("l");
            }
        }
        /// <summary>
        /// Effective depth of the FRP shear reinforcement.
        /// </summary>
        public double dfv
        {
            get { return this._dfv; }
            set
            {
                this._dfv = value;
                this.OnPropertyChanged("dfv");
            }
        }
        public double Alpha
        {
            get { return this._Alpha; }
            set
            {
                this._Alpha = value;
                this.OnPropertyChanged("Alpha");
            }
        }
        /// <summary>
        /// Spacing of the strips; a continuous sheet has s_f = w_f.
        /// </summary>
        public double sf
        {
            get { return this.boFRPTypeStrengthened ? this._sf : this.wf; }
            set
            {
                this._sf = value;
                this.OnPropertyChanged("sf");
            }
        }
        /// <summary>
        /// Depth of the beam, handed on by VariableBeam.
        /// </summary>
        public double h
        {
            get { return this._h; }
            set { this._h = value; }
        }
        /// <summary>
        /// Effective depth of the beam, handed on by VariableBeam.
        /// </summary>
        public double d
        {
            get { return this._d; }
            set { this._d = value; }
        }
        #endregion

        #region Layout
        /// <summary>
        /// Height of the laminate from the soffit: d_fv above the tension steel, e.g. 0.4 + (0.6 -
        /// 0.55) = 0.45.
        /// </summary>
        public double df { get { return this.dfv + (this.h - this.d); } }
        /// <summary>
        /// Horizontal run of a strip over its height df; 0 for strips at 90°.
        /// </summary>
        public double b { get { return this.df / Math.Abs(Math.Tan(this.Alpha * Math.PI / 180)); } }
        /// <summary>
        /// Width of a strip along the soffit.
        /// </summary>
        private double a { get { return this.wf / Math.Abs(Math.Sin(this.Alpha * Math.PI / 180)); } }
        /// <summary>
        /// Distance from the beam end to the foot of the first strip: its top then meets the end.
        /// </summary>
        public double Dist0 { get { return this.b; } }
        /// <summary>
        /// Number of strips that fit in l. Example: l = 1, wf = 0.1, sf = 0.2 at 90° gives 5, the
        /// last ending at 0.9.
        /// </summary>
        public int nf
        {
            get { return this.sf > 0 && this.l >= this.Dist0 + this.a ? (int)((this.l - this.Dist0 - this.a) / this.sf) + 1 : 0; }
        }
        /// <summary>
        /// Length from the beam end to the far edge of the last strip.
        /// </summary>
        public double lf { get { return this.nf > 0 ? this.Dist0 + (this.nf - 1) * this.sf + this.a : 0; } }
        #endregion
    }
}

using FRB_BeamBending.Solutions;
using FRP_BeamShear.Variables;

namespace FRP_BeamShear.Solutions
{
    /// <summary>
    /// Shear forces, section, concrete and FRP data in the units the shear checks use: kN, mm,
    /// MPa, and GPa (kN/mm²) for the FRP modulus, so that mm² × GPa gives kN. The results are filled
    /// by the cases.
    /// </summary>
    public class BaseCaseCalculation : BaseClass
    {
        #region Shear
        public double Vo;//  Existing shear strength V_c + V_s (kN)
        public double Vrq;// Required shear strength (kN)
        public double Vrd;// Shear strength of the strengthened section (kN)
        public double Vf;//  Contribution of the FRP (kN)
        public double VfFactored;// ACI440: φ x ψ_f x V_f (kN)
        #endregion

        #region Section and concrete
        public double b;//   Web width (mm)
        public double fck;// Characteristic compressive strength (MPa)
        public double fcd;// Design compressive strength (MPa)
        public double FactorPartialConcrete;
        public double Delta;// Angle of the diagonal crack θ (degree)
        #endregion

        #region FRP
        public double efk;// Characteristic ultimate strain
        public double efu;// Design ultimate strain
        public double efe;// Effective strain
        public double Efk;// Characteristic modulus (GPa)
        public double Efd;// Design modulus (GPa)
        public double FactorPartialFRP;
        public double tf;//  Thickness of one ply (mm)
        public int n;//      Number of plies
        public double wf;//  Width of a strip (mm)
        public double sf;//  Spacing of the strips (mm)
        public double dfv;// Effective depth of the FRP (mm)
        public double Alpha;// Fibre angle to the beam axis (degree)
        public double pf;//  FRP shear reinforcement ratio
        public bool boFRPConfiguration;//   false: U-wrap, true: two sides bonded
        public bool boFRPTypeStrengthened;// false: continuous sheet, true: strips
        public string FRPGrade;
        #endregion

        public BaseCaseCalculation(VariableStrength DataStrength, VariableBeam DataBeam, bool CalMinThickFRP = false)
        {
            this.Vo = DataStrength.Vo;
            // Vrq is taken from the input's Vrd.
            this.Vrq = DataStrength.Vrd;

            this.b = DataBeam.b * 1000;
            this.fck = DataBeam.Concrete.fck;
            this.FactorPartialConcrete = DataBeam.Concrete.FactorPartial;
            this.Delta = DataBeam.Concrete.Delta;

            ParameterFRP FRP = DataBeam.FRP.Parameter;
            // The input is a percentage: 1.7 becomes 0.017 strain.
            this.efk = DataBeam.FRP.Material.efu / 100;
            this.Efk = DataBeam.FRP.Material.Ef;
            this.FactorPartialFRP = DataBeam.FRP.Material.FactorPartial;
            this.tf = FRP.tf;
            this.n = FRP.nfl;
            this.wf = FRP.wf * 1000;
            this.sf = FRP.sf * 1000;
            this.dfv = FRP.dfv * 1000;
            this.Alpha = FRP.Alpha;
            this.boFRPConfiguration = FRP.boFRPConfiguration;
            this.boFRPTypeStrengthened = FRP.boFRPTypeStrengthened;
            this.FRPGrade = FRP.FRPGrade;
        }

        /// <summary>
        /// The constructor does not call this method; each case calls it once its header is written.
        /// </summary>
        protected virtual void Calculation(bool CalMinThickFRP = false)
        {
        }
    }

    class BaseCaseCalculationTR55 : BaseCaseCalculation
    {
        /// <summary>
        /// Characteristic cube strength f_cu (MPa), which the debonding strain ε_fe2 takes.
        /// </summary>
        protected double fcu;

        public BaseCaseCalculationTR55(VariableStrength DataStrength, VariableBeam DataBeam, bool CalMinThickFRP = false)
            : base(DataStrength, DataBeam, CalMinThickFRP)
        {
            this.fcu = DataBeam.Concrete.fckcube;
        }
    }

    class BaseCaseCalculationACI440 : BaseCaseCalculation
    {
        /// <summary>
        /// Strength reduction factor φ and FRP reduction factor ψ_f; the report prints them.
        /// </summary>
        public double phi;
        public double psi;

        public BaseCaseCalculationACI440(VariableStrength DataStrength, VariableBeam DataBeam, bool CalMinThickFRP = false)
            : base(DataStrength, DataBeam, CalMinThickFRP)
        { }
    }

    class BaseCaseCalculationFIB14 : BaseCaseCalculation
    {
        public BaseCaseCalculationFIB14(VariableStrength DataStrength, VariableBeam DataBeam, bool CalMinThickFRP = false)
            : base(DataStrength, DataBeam, CalMinThickFRP)
        { }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FRB_BeamBending.Solutions;
using FRB_BeamBending.Variables;
using Xunit;

namespace Tests.FRB_BeamBending
{
    /// <summary>
    /// The bending check as the Check button runs it, on the data tests' project: a 300 x 600 beam,
    /// C30/37, B500B with 3Ø20 + 2Ø16 in tension (2Ø12 in compression when doubly reinforced),
    /// a 100 mm wide laminate, M_rq = 1.35 x 100 + 1.5 x Mll.
    /// </summary>
    [Collection("GeneralData")]
    public class SolutionTests
    {
        /// <summary>
        /// Fills GeneralData and runs btnCheckFRP_Click's two solutions: returns the check run (the
        /// warnings); the full run is left in GeneralSolution.Solution.
        /// </summary>
        static GeneralSolution CheckButton(string Standard, bool BeamT = false, bool Doubly = false, double tf = 1.4, double Mll = 50)
        {
            VariableGeneral Data = VariableGeneral.GeneralData;
            DataTests.Fill(Data);
            Data.DesignStandard = Standard;
            if (!BeamT)
            {
                Data.BeamParameter.beff = 0;
                Data.BeamParameter.hf = 0;
            }
            if (!Doubly) Data.BeamParameter.Steel.ParameterAs2.n1 = 0;
            Data.BeamParameter.FRP.Parameter.tf = tf;
            Data.LoadParameter.Mll = Mll;
            Assert.True(Data.CheckParameterNull());

            GeneralSolution Check = new GeneralSolution(Data, true);
            GeneralSolution.Solution = new GeneralSolution(Data, false);
            return Check;
        }

        /// <summary>
        /// Each standard on each section: rectangular or T, singly or doubly reinforced.
        /// </summary>
        public static IEnumerable<object[]> Cases =
            from Standard in new[] { "TR55", "ACI440", "FIB" }
            from BeamT in new[] { false, true }
            from Doubly in new[] { false, true }
            select new object[] { Standard, BeamT, Doubly };

        [Theory]
        [MemberData(nameof(Cases))]
        public void CheckRunWarnsAndFullRunCalculatesTheCaseOfTheSection(string Standard, bool BeamT, bool Doubly)
        {
            GeneralSolution Check = CheckButton(Standard, BeamT, Doubly);
            GeneralSolution Full = GeneralSolution.Solution;

            string Name = (Standard == "FIB" ? "FIB 14" : Standard) + " - " + (BeamT ? "(T-BEAM) " : "") +
                (Doubly ? "DOUBLY" : "SINGLY") + " REINFORCED CROSS SECTION";
            Assert.Equal(Name, Check.NameCase);
            Assert.Equal(Name, Full.NameCase);
            // The thinnest laminate carries 210 kNm; the warning judges the 1.4 mm laminate with the
            // moment the calculation gives.
            Assert.True(Check.CheckWarning);
            string Warning = Check.PresentWarning.ToString();
            Assert.Contains("t_fm = 0.50 (mm)", Warning);
            Assert.Contains(string.Format("M_rd = {0:f2} (kNm) > M_rq = 210.00 (kNm)", Full.Standard.Case.Mrd), Warning);
            Assert.Contains("The strengthened section is capable", Warning);
            Assert.Contains("CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP", Full.PresentCalculation.ToString());
            Assert.Equal(Doubly, (Full.PresentResult[2] ?? "").Contains("compression steel"));
        }

        [Fact]
        public void TR55SinglyReinforcedMomentOfResistanceWorkedByHand()
        {
            CheckButton("TR55");

            // Bars: As = 3π10² + 2π8² = 1344.60 mm²; rows at 10 and 20 + 25 + 8 = 53 mm give
            // yo = 22.86, d = 25 + 8 + 22.86 = 55.86, d_st = 600 - 55.86 = 544.14 mm.
            // Step 1: ε_fu = 0.0114 / 1.25 = 0.00912; E_fd = 210000 / 1.1 = 190909 MPa.
            // Step 2: f_cd = 30 / 1.5 = 20; f_sd = 500 / 1.15 = 434.78; E_ce = 33000 / 3 = 11000;
            //         α_s = 200000 x 3 / 33000 = 18.18.
            // Step 3: x_o = (300 x 600²/2 + 17.18 x 1344.60 x 544.14) / (300 x 600 + 17.18 x 1344.60) = 327.77;
            //         I = 300 x 600³/12 + 300 x 600 x 27.77² + 17.18 x 1344.60 x 216.37² = 6.620E9;
            //         σ = 40E6 / 6.620E9 x 272.23 = 1.64 < f_ctm = 2.9: uncracked.
            // Step 5: ε_o = 100E6 / (11000 x 6.620E9) x 272.23 = 0.000374.
            // Step 6, 7: A_f = 100 x 1.4 = 140; ε_fd = 0.41 x sqrt(20 / (190909 x 1.4)) = 0.003547
            //         = ε_f (< 0.008 and < 0.9 x 0.00912).
            // Step 8: x = 0.0035 x 600 / (0.0035 + 0.003547 + 0.000374) = 283.0;
            //         0.67 x 20 x 0.9 x 300 x 283.0 = 1023894 ≥ 1344.60 x 434.78 + 140 x 190909 x 0.003547 = 679402:
            //         FRP rupture.
            // Step 9: 0.6 x 300 x 11000 / 1.5 x 0.003921 x x² + 679402 x x - 679402 x 600 = 0, so
            //         5175.05 x² + 679402 x - 4.0764E8 = 0 gives x = 222.59 mm.
            // Step 11: M_rd = 1344.60 x 434.78 x (544.14 - 0.45 x 222.59)
            //         + 140 x 190909 x 0.003547 x (600 - 0.45 x 222.59) = 259.55 + 47.38 = 306.93 kNm.
            Assert.Equal(306.93, GeneralSolution.Solution.Standard.Case.Mrd, 2);
        }

        [Fact]
        public void SearchFindsTheThinnestLaminateAndTheWarningJudgesTheOneChosen()
        {
            // M_rq = 1.35 x 100 + 1.5 x 150 = 360 kNm.
            string Warning = CheckButton("FIB", Doubly: true, tf: 0.6, Mll: 150).PresentWarning.ToString();
            double Mrd = GeneralSolution.Solution.Standard.Case.Mrd;
            Assert.Contains("t_fm = 1.05 (mm)", Warning);
            Assert.Contains(string.Format("M_rd = {0:f2} (kNm) < M_rq = 360.00 (kNm)", Mrd), Warning);
            Assert.Contains("The strengthened section is not capable", Warning);

            // The thickness found is enough, and the step below it is not.
            CheckButton("FIB", Doubly: true, tf: 1.05, Mll: 150);
            Assert.True(GeneralSolution.Solution.Standard.Case.Mrd >= 360);
            CheckButton("FIB", Doubly: true, tf: 1.0, Mll: 150);
            Assert.True(GeneralSolution.Solution.Standard.Case.Mrd < 360);
        }

        /// <summary>
        /// The search gives up at 5 mm: before that limit TR55 doubly reported t_fm = 21.90 mm for
        /// M_rq = 435 kNm, and FIB doubly ran on without end.
        /// </summary>
        [Theory]
        [InlineData("ACI440", false, 150)]
        [InlineData("TR55", true, 200)]
        [InlineData("FIB", true, 200)]
        public void NoLaminateEnoughClearsCheckWarning(string Standard, bool Doubly, double Mll)
        {
            Task<GeneralSolution> Run = Task.Run(() => CheckButton(Standard, Doubly: Doubly, Mll: Mll));
            Assert.True(Run.Wait(20000), "the thickness search does not end");
            GeneralSolution Check = Run.Result;

            Assert.False(Check.CheckWarning);
            Assert.DoesNotContain("t_fm", Check.PresentWarning.ToString());
            Assert.Contains("There is not value of FRP laminate thickness", Check.PresentWarning.ToString());
        }

        /// <summary>
        /// FIB doubly reinforced sections whose neutral axis settles deeper than 0.45 d_st or just
        /// below the flange, and one whose web root the in-flange trial hands on.
        /// </summary>
        [Theory]
        [InlineData(false, "C20/25", 0.6, 20, 3, 16, 2, 1.4, 339.5, 341.5)]
        [InlineData(true, "C30/37", 0.6, 20, 3, 16, 2, 3.0, 409.5, 411.5)]
        [InlineData(true, "C30/37", 0.6, 25, 5, 20, 2, 3.0, 769.7, 771.7)]
        [InlineData(true, "C20/25", 0.5, 28, 6, 16, 0, 0.6, 708.0, 710.0)]
        public void FIBDoublyNeutralAxisReachesEquilibrium(bool BeamT, string Concrete, double h, int Dia1, int n1, int Dia2, int n2, double tf, double MrdFrom, double MrdTo)
        {
            VariableGeneral Data = VariableGeneral.GeneralData;
            DataTests.Fill(Data);
            if (!BeamT)
            {
                Data.BeamParameter.beff = 0;
                Data.BeamParameter.hf = 0;
            }
            Data.BeamParameter.h = h;
            Data.BeamParameter.SelectedClassConcrete = Concrete;
            Data.BeamParameter.Concrete.FactorPartial = 1.5;
            Data.BeamParameter.Steel.ParameterAs1.Dia1 = Dia1;
            Data.BeamParameter.Steel.ParameterAs1.n1 = n1;
            Data.BeamParameter.Steel.ParameterAs1.Dia2 = Dia2;
            Data.BeamParameter.Steel.ParameterAs1.n2 = n2;
            Data.BeamParameter.FRP.Parameter.tf = tf;
            Task<GeneralSolution> Run = Task.Run(() => new GeneralSolution(Data, false));
            Assert.True(Run.Wait(10000), "the neutral-axis iteration does not end");
            Assert.InRange(Run.Result.Standard.Case.Mrd, MrdFrom, MrdTo);
        }

        /// <summary>
        /// ACI 440 doubly reinforced sections under M_rq = 585 kNm: the neutral axis of each 0.05 mm
        /// trial settles, though deeper than 0.45 d_st.
        /// </summary>
        [Theory]
        [InlineData(false, 294.7, 296.7)]
        [InlineData(true, 314.3, 316.3)]
        public void ACI440DoublyNeutralAxisReachesEquilibrium(bool BeamT, double MrdFrom, double MrdTo)
        {
            Task<GeneralSolution> Run = Task.Run(() => CheckButton("ACI440", BeamT, true, Mll: 300));
            Assert.True(Run.Wait(20000), "the neutral-axis iteration does not end");

            Assert.Contains("There is not value of FRP laminate thickness", Run.Result.PresentWarning.ToString());
            Assert.InRange(GeneralSolution.Solution.Standard.Case.Mrd, MrdFrom, MrdTo);
        }

        /// <summary>
        /// FIB doubly reinforced sections work the compression steel at f_yk (A_sc = 2Ø12 = 226,
        /// f_yk = 500), and the calculation detail prints it so: in C_4 of the crushing step, on the
        /// rectangle and on the T, and in the web root of the laminate step.
        /// </summary>
        [Theory]
        [InlineData(0.6, 0, 0, 40, "C_4 \t= A_sc x f_yk - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n\t     \t    \t= 226 x 500 - ")]
        [InlineData(0.4, 0.6, 0.05, 15, "C_4 \t= A_sc x f_yk - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n\t     \t    \t= 226 x 500 - ")]
        [InlineData(0.6, 1.2, 0.05, 1.4, "+ ε_f x E_f x A_f - A_sc x f_y] / (0.85 x ψ x f_c x b_w)")]
        public void FIBDoublyPrintsTheCompressionSteelAtItsYieldStrength(double h, double beff, double hf, double tf, string Printed)
        {
            VariableGeneral Data = VariableGeneral.GeneralData;
            DataTests.Fill(Data);
            Data.BeamParameter.h = h;
            Data.BeamParameter.beff = beff;
            Data.BeamParameter.hf = hf;
            Data.BeamParameter.FRP.Parameter.wf = 0.3;
            Data.BeamParameter.FRP.Parameter.tf = tf;

            Assert.Contains(Printed, new GeneralSolution(Data, false).PresentCalculation.ToString());
        }

        [Fact]
        public void ACI440ThickLaminatesCrushTheConcrete()
        {
            // Doubly reinforced T, 400 wide flange: the neutral axis lies in the web.
            VariableGeneral Data = VariableGeneral.GeneralData;
            DataTests.Fill(Data);
            Data.DesignStandard = "ACI440";
            Data.BeamParameter.beff = 0.4;
            Data.BeamParameter.FRP.Parameter.wf = 0.3;
            Data.BeamParameter.FRP.Parameter.tf = 40;
            GeneralSolution Full = new GeneralSolution(Data, false);
            Assert.StartsWith("Over-reinforced", Full.PresentResult[0]);
            Assert.True(Full.Standard.Case.Mrd > 0);

            // Doubly reinforced rectangle with the bars 80 deeper: ε_sc = 0.00244 < f_yk / E_s = 0.0025.
            DataTests.Fill(Data);
            Data.DesignStandard = "ACI440";
            Data.BeamParameter.beff = 0;
            Data.BeamParameter.hf = 0;
            Data.BeamParameter.cnom = Data.BeamParameter.cmin.cmin + 80;
            Data.BeamParameter.FRP.Parameter.wf = 0.3;
            Data.BeamParameter.FRP.Parameter.tf = 15;
            Full = new GeneralSolution(Data, false);
            Assert.Equal("Crushing of concrete without yielding in the compression steel reinforcement.", Full.PresentResult[2]);
        }
    }
}

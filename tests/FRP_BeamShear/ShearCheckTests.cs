using DataReinforcedConcrete.DataMaterials;
using FRP_Beam;
using FRP_BeamShear.Solutions;
using FRP_BeamShear.Variables;
using Xunit;

namespace Tests.FRP_BeamShear
{
    public class ShearCheckTests
    {
        /// <summary>
        /// A beam 300 x 600 (d = 550) in C30/37, with 100 mm CFRP U-wrap strips every 200 mm at 90°,
        /// one ply of 0.5 mm, over d_fv = 400; V_o = 100 kN and V_rq = 150 kN. Filled as the main
        /// window fills it.
        /// </summary>
        public static VariableGeneral Job(string Standard)
        {
            VariableGeneral Data = new VariableGeneral { DesignStandard = Standard };
            Data.VariableStrength.Input(new VariableStrength { Vo = 100, Vrd = 150 });

            VariableBeam Beam = Data.VariableBeam;
            Beam.b = 0.3;
            Beam.h = 0.6;
            Beam.hf = 0.12;
            Beam.d = 0.55;
            Beam.SelectedClassConcrete = "C30/37";
            Beam.Concrete.FactorPartial = 1.5;
            Beam.Concrete.Delta = 45;
            Beam.FRP.SelectedType = FRPBending.listData[0].Type;
            Beam.FRP.Material.FactorPartial = 1.25;

            ParameterFRP FRP = Beam.FRP.Parameter;
            FRP.FRPConfiguration = ParameterFRP.ListFRPConfiguration[0];
            FRP.FRPTypeStrengthened = ParameterFRP.ListFRPTypeStrengthened[1];
            FRP.FRPGrade = "G1";
            FRP.tf = 0.5;
            FRP.nfl = 1;
            FRP.wf = 0.1;
            FRP.sf = 0.2;
            FRP.l = 1.5;
            FRP.dfv = 0.4;
            FRP.Alpha = 90;
            return Data;
        }

        /// <summary>
        /// As btnCheckFRP_Click: the summary for the warning box, then the full solution.
        /// </summary>
        static (GeneralSolution Warning, GeneralSolution Solution) Check(VariableGeneral Data)
        {
            Assert.True(Data.CheckParameterNull());
            return (new GeneralSolution(Data, true), new GeneralSolution(Data, false));
        }

        [Fact]
        public void TR55GivesTheFRPShareWorkedByHand()
        {
            // Step 1: ε_fd = 0.017 / 1.25 = 0.0136; E_fd = 165 / 1.1 = 150 GPa.
            // Step 3: ρ_f = (2 x 1 x 0.5 / 300) x (100 / 200) = 0.001667, ρ_f x E_fd = 0.25;
            //   ε_fe1 = 0.0136 x (0.5622 x 0.25² - 1.2188 x 0.25 + 0.778) = 0.00691;
            //   (n x t_f x E_fd)^0.58 = 75^0.58 = 12.233, L_e = 461.3 / 12.233 = 37.71, w_fe = 400 - 37.71 = 362.29;
            //   ε_fe2 = 0.0042 x (0.835 x 37)^(2/3) x 362.29 / (12.233 x 400) = 0.0042 x 9.846 x 362.29 / 4893.2 = 0.003062;
            //   ε_fe = min(0.00691, 0.003062, 0.004) = 0.003062.
            // Step 4: A_fv = 2 x 1 x 0.5 x 100 = 100 mm²;
            //   V_f = 1 / 1.25 x 100 x 150 x 0.003062 x (cot45 + cot90) x sin90 x 400 / 200 = 73.48 kN.
            // Step 5: V_rd = 100 + 73.48 = 173.48 kN ≥ 150 kN.
            var (Warning, Solution) = Check(Job(VariablesConstant.DesignStandard.NameStandard.TR55));

            BaseCaseCalculation Case = Solution.Standard.Case;
            Assert.Equal("STANDARD TR55 FOR BEAM SHEAR", Solution.NameCase);
            Assert.Equal(0.003062, Case.efe, 1e-6);
            Assert.Equal(73.48, Case.Vf, 0.01);
            Assert.Equal(173.48, Case.Vrd, 0.01);
            Assert.Contains("(0.835 x 37)^(2⁄3) x 362]", Solution.PresentCalculation.ToString());
            Assert.Contains("STEP 5", Solution.PresentCalculation.ToString());
            Assert.True(Warning.CheckWarning);
            Assert.Contains("V_f\t= 73.48 (kN)", Warning.PresentWarning.ToString());
        }

        [Fact]
        public void ACI440AddsTheFactoredFRPShare()
        {
            var (Warning, Solution) = Check(Job(VariablesConstant.DesignStandard.NameStandard.ACI440));

            BaseCaseCalculation Case = Solution.Standard.Case;
            Assert.Equal("STANDARD ACI 440 FOR BEAM SHEAR", Solution.NameCase);
            Assert.True(Case.Vf > 0);
            Assert.Equal(0.75 * 0.85 * Case.Vf, Case.VfFactored, 1e-9);
            Assert.Equal(100 + Case.VfFactored, Case.Vrd, 1e-9);
            Assert.Equal(Case.Vrd, Warning.Standard.Case.Vrd, 1e-9);
        }

        [Fact]
        public void FIBTakesThePeelingOffStrain()
        {
            // E_fd = 165 / 1.25 = 132, f_cd = 20, ρ_f = 0.001667: f_cd^(2/3) / (E_fd x ρ_f) = 7.368 / 0.22 = 33.49;
            // peeling-off 0.8 / 1.35 x 0.65 x 33.49^0.56 x 10^-3 = 0.002752 is below fracture
            // 0.8 / 1.35 x 0.17 x 33.49^0.30 x 0.0136 = 0.003928 and 0.0044;
            // V_f = 0.9 x 132 x 0.002752 x 0.001667 x 300 x 400 x (cot45 + cot90) x sin90 = 65.38 kN.
            var (_, Solution) = Check(Job(VariablesConstant.DesignStandard.NameStandard.FIB));

            Assert.Equal("STANDARD FIB 14 FOR BEAM SHEAR", Solution.NameCase);
            Assert.Equal(0.002752, Solution.Standard.Case.efe, 1e-6);
            Assert.Equal(65.38, Solution.Standard.Case.Vf, 0.01);
        }

        [Fact]
        public void SidesBondedLoseTwoBondLengths()
        {
            VariableGeneral Data = Job(VariablesConstant.DesignStandard.NameStandard.TR55);
            Data.VariableBeam.FRP.Parameter.FRPConfiguration = ParameterFRP.ListFRPConfiguration[1];

            // w_fe = 400 - 2 x 37.71 = 324.58 instead of 362.29: V_f = 73.48 x 324.58 / 362.29.
            var (_, Solution) = Check(Data);

            Assert.Equal(65.83, Solution.Standard.Case.Vf, 0.01);
            Assert.Contains("bonded to side faces", Solution.PresentCalculation.ToString());
        }

        [Fact]
        public void ASheetSpansWfWhateverSpacingWasTyped()
        {
            VariableGeneral Data = Job(VariablesConstant.DesignStandard.NameStandard.TR55);
            Data.VariableBeam.FRP.Parameter.FRPTypeStrengthened = ParameterFRP.ListFRPTypeStrengthened[0];

            // ρ_f = 2 x 1 x 0.5 / 300 = 0.00333 leaves ε_fe1 = 0.0042 above ε_fe2, and s_f = w_f
            // doubles the strips' V_f.
            var (Warning, Solution) = Check(Data);

            Assert.Equal(2 * 73.482, Solution.Standard.Case.Vf, 0.01);
            Assert.Contains("s_f\t= w_f = 100 (mm)", Warning.PresentWarning.ToString());
            Assert.Contains("continuous FRP sheet", Solution.PresentCalculation.ToString());
        }

        [Fact]
        public void TheVerdictFollowsTheRequiredShear()
        {
            VariableGeneral Data = Job(VariablesConstant.DesignStandard.NameStandard.TR55);

            Data.VariableStrength.Vrd = 173;
            string Enough = Check(Data).Warning.PresentWarning.ToString();
            Data.VariableStrength.Vrd = 174;
            var (Warning, Solution) = Check(Data);

            Assert.Contains("section is capable of sustaining the new required shear strength.\u0008g", Enough);
            Assert.Contains("V_rd = 173.48 (kN) < V_rq = 174.00 (kN)\u0008r", Warning.PresentWarning.ToString());
            Assert.Contains("is not capable", Solution.PresentCalculation.ToString());
            Assert.True(Warning.CheckWarning);
        }
    }
}

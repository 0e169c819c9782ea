/*
 * Tests the beam project's inputs: picking concrete, steel and FRP catalogue entries, a
 * cover-table cell giving cmin and cnom that reach the bar rows, the CheckParameterNull gate, and
 * the load combinations. Fill gives every part a value; DrawingTests reuses it for a project that
 * passes the check.
 */
using DataReinforcedConcrete.DataMaterials;
using FRB_BeamBending.Variables;
using FRP_Beam;
using Xunit;

namespace Tests.FRB_BeamBending
{
    public class DataTests
    {
        /// <summary>
        /// A project with a value in every part, filled as the windows fill it.
        /// </summary>
        internal static void Fill(VariableGeneral Data)
        {
            Data.DesignStandard = VariablesConstant.DesignStandard.NameStandard.FIB;
            Data.Information.Input(new Information { Project = "Bridge", Company = "Office", Name = "Designer", Member = "B1", Date = "01/02/24 10:00 a. m." });

            ParameterBeam Beam = Data.BeamParameter;
            // Section sizes are in metres; the bar rows read them in millimetres, as b 0.3 becomes
            // bs 300 in the cover test.
            Beam.b = 0.3;
            Beam.h = 0.6;
            Beam.beff = 1.2;
            Beam.hf = 0.12;
            Beam.cmin.Input(new ParameterBeam.ConcCoverMin { IndexRow = 3, IndexColumn = 2 });
            // Cell row 3, column 2 gives cmin 15, so cnom is 25; this reads cmin, so it must
            // follow the Input.
            Beam.cnom = Beam.cmin.cmin + 10;
            Beam.Dstirrup = 8;
            Beam.a = 25;
            // Each factor here is set after its selection; the next test shows a selection also
            // keeps a factor set before it.
            Beam.SelectedClassConcrete = "C30/37";
            Beam.Concrete.FactorPartial = 1.5;
            Beam.Concrete.FactorCreep = 2;
            Beam.Steel.SelectedClassSteel = "B500B";
            Beam.Steel.Material.FactorPartial = 1.15;
            Beam.Steel.ParameterAs1.Dia1 = 20;
            Beam.Steel.ParameterAs1.n1 = 3;
            Beam.Steel.ParameterAs1.Dia2 = 16;
            Beam.Steel.ParameterAs1.n2 = 2;
            Beam.Steel.ParameterAs2.Dia1 = 12;
            Beam.Steel.ParameterAs2.n1 = 2;
            Beam.FRP.SelectedType = FRPBending.listData[1].Type;
            Beam.FRP.Material.FactorPartial = 1.25;
            // The drawing reads these as a laminate 100 x 1.4 with Af 140 mm²: wf in metres, tf in
            // millimetres.
            Beam.FRP.Parameter.wf = 0.1;
            Beam.FRP.Parameter.tf = 1.4;

            Data.LoadParameter.Input(new ParameterLoad { Mo = 40, Mdl = 100, Mll = 50, FactorDL = 1.35, FactorLL = 1.5 });
        }

        [Fact]
        public void PickingACatalogueEntryCopiesItAndKeepsTheFactors()
        {
            ParameterBeam Beam = new ParameterBeam();
            Beam.Concrete.FactorPartial = 1.5;
            Beam.Steel.Material.FactorPartial = 1.15;
            // The factors go in before any class is picked, so the asserts show that picking
            // leaves them as they were.
            Beam.FRP.Material.FactorPartial = 1.2;

            Beam.SelectedClassConcrete = "C30/37";
            Beam.Steel.SelectedClassSteel = "B500B";
            Beam.FRP.SelectedType = FRPBending.listData[2].Type;

            MaterialConcrete c = Beam.Concrete;
            Assert.Equal(new object[] { 4, "C30/37", 30.0, 37.0, 2.9, 33.0, 3.5, 1.5 },
                new object[] { Beam.IndexClassConcrete, c.Class, c.fck, c.fckcube, c.fctm, c.Ecm, c.ecu2, c.FactorPartial });
            MaterialSteel s = Beam.Steel.Material;
            Assert.Equal(new object[] { 1, "B500B", 500.0, 540.0, 200.0, 1.15 },
                new object[] { Beam.Steel.IndexClass, s.Class, s.fyk, s.ftkc, s.Es, s.FactorPartial });
            MaterialFRP f = Beam.FRP.Material;
            Assert.Equal(new object[] { 2, 300.0, 1300.0, 0.43, 1.6, true, 1.2 },
                new object[] { Beam.FRP.IndexType, f.Ef, f.ftk, f.efu, f.D, f.CheckStatus, f.FactorPartial });
        }

        [Fact]
        public void CoverCellGivesCminAndCnomAndTheSectionReachesTheBars()
        {
            ParameterBeam Beam = new ParameterBeam { b = 0.3, h = 0.5, Dstirrup = 8, a = 25 };
            ParameterSteel As1 = Beam.Steel.ParameterAs1;
            As1.Dia1 = 20;
            As1.n1 = 3;

            // As frmAssignConcreteCover's OK does, on the cell of S4 and XC1.
            Beam.cmin.Input(new ParameterBeam.ConcCoverMin { IndexRow = 3, IndexColumn = 2 });
            Beam.cnom = Beam.cmin.cmin + 10;

            Assert.Equal(15, Beam.cmin.cmin);
            // bs and h are b and h in millimetres (0.3 → 300, 0.5 → 500); cnom 15 + 10 = 25
            // reaches As2 as well.
            Assert.Equal(new double[] { 300, 500, 25, 8, 25, 25 },
                new double[] { As1.bs, As1.h, As1.cnom, As1.Dstirrup, As1.a, Beam.Steel.ParameterAs2.cnom });
            // The bars laid before the cover was chosen move with it: d = 25 + 8 + 20 / 2.
            Assert.Equal(43, As1.d);
            Assert.Equal(457, As1.ds);
            Assert.True(As1.CheckEnableAs);

            // False while beff and hf are unset; with them the section counts as a T-beam.
            Assert.False(Beam.CheckBeamT);
            Beam.beff = 1.2;
            Beam.hf = 0.12;
            Assert.True(Beam.CheckBeamT);
            // hw matches h − hf = 0.5 − 0.12, compared to 9 decimals as the subtraction need not
            // be exact in binary.
            Assert.Equal(0.38, Beam.hw, 9);
        }

        [Fact]
        public void CheckParameterNullFailsOnAMissingInput()
        {
            VariableGeneral Data = new VariableGeneral();
            Fill(Data);
            Assert.True(Data.CheckParameterNull());

            Data.BeamParameter.FRP.Parameter.tf = 0;

            Assert.False(Data.CheckParameterNull());

            // An empty partial factor divides the strengths by zero: the solvers must not run.
            Fill(Data);
            Data.BeamParameter.Concrete.FactorPartial = 0;

            Assert.False(Data.CheckParameterNull());
        }

        [Fact]
        public void LoadCombinationsFollowTheMomentsAndFactors()
        {
            // As frmAssignMomentBending does: edit a copy, then copy it back.
            ParameterLoad Load = new ParameterLoad();
            Load.Input(new ParameterLoad { Mdl = 100, Mll = 50, FactorDL = 1.2, FactorLL = 1.6 });

            // 150 matches Mdl + Mll, and Mrd 200 below matches 1.2 × 100 + 1.6 × 50.
            Assert.Equal(150, Load.Ms, 9);
            Assert.Equal(147.5, Load.Mus, 9);
            Assert.Equal(200, Load.Mrd, 9);
        }
    }
}

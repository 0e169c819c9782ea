/*
 * Tests the shear module's inputs. Picking a concrete class and an FRP type fills the material
 * records from their catalogues. Strip input (h, d, d_fv, angle, width, spacing, length) gives the
 * FRP depth, start distance, strip count and covered length. CheckParameterNull accepts or rejects
 * the ShearCheckTests project as its inputs change.
 */
using DataReinforcedConcrete.DataMaterials;
using FRP_Beam;
using FRP_BeamShear.Variables;
using Xunit;

namespace Tests.FRP_BeamShear
{
    public class DataTests
    {
        [Fact]
        public void PickingACatalogueEntryCopiesItAndKeepsTheFactors()
        {
            // The partial factors and Delta are set before the catalogue picks, so the assertions
            // show that the picks leave them in place.
            VariableBeam Beam = new VariableBeam();
            Beam.Concrete.FactorPartial = 1.5;
            Beam.Concrete.Delta = 45;
            Beam.FRP.Material.FactorPartial = 1.25;

            Beam.SelectedClassConcrete = "C30/37";
            Beam.FRP.SelectedType = FRPBending.listData[2].Type;

            MaterialConcrete c = Beam.Concrete;
            // Index 4 and the strengths 30 and 37 come from the concrete catalogue entry; 1.5 and
            // 45 are the values set above.
            Assert.Equal(new object[] { 4, "C30/37", 30.0, 37.0, 1.5, 45.0 },
                new object[] { Beam.IndexClassConcrete, c.Class, c.fck, c.fckcube, c.FactorPartial, c.Delta });
            var f = Beam.FRP.Material;
            Assert.Equal(new object[] { 2, 300.0, 0.43, true, 1.25 },
                new object[] { Beam.FRP.IndexType, f.Ef, f.efu, f.CheckStatus, f.FactorPartial });
        }

        [Fact]
        public void StripsAreLaidFromTheBeamEndOverTheLength()
        {
            VariableBeam Beam = new VariableBeam { h = 0.6, d = 0.55 };
            ParameterFRP FRP = Beam.FRP.Parameter;
            // Entry 1 of the list is the strip layout; entry 0, used below, is the sheet.
            FRP.FRPTypeStrengthened = ParameterFRP.ListFRPTypeStrengthened[1];
            FRP.dfv = 0.4;
            FRP.Alpha = 45;
            FRP.wf = 0.1;
            FRP.sf = 0.2;
            FRP.l = 1.5;

            // df = 0.4 + (0.6 - 0.55); its run b = 0.45 / tan45 is where the first foot stands;
            // a strip is 0.1 / sin45 = 0.1414 wide on the soffit: (1.5 - 0.45 - 0.1414) / 0.2 = 4.5,
            // so 5 strips, the last ending at 0.45 + 4 x 0.2 + 0.1414.
            Assert.Equal(0.45, FRP.df, 9);
            Assert.Equal(0.45, FRP.b, 9);
            Assert.Equal(0.45, FRP.Dist0, 9);
            Assert.Equal(5, FRP.nf);
            Assert.Equal(1.391421, FRP.lf, 6);

            // A sheet is laid in widths side by side.
            FRP.FRPTypeStrengthened = ParameterFRP.ListFRPTypeStrengthened[0];
            // A sheet takes s_f = w_f = 0.1 in place of the 0.2 typed, which gives 10 widths over
            // the same 1.5 m.
            Assert.Equal(0.1, FRP.sf);
            Assert.Equal(10, FRP.nf);
        }

        [Fact]
        public void CheckParameterNullFailsOnAMissingInput()
        {
            VariableGeneral Data = ShearCheckTests.Job(VariablesConstant.DesignStandard.NameStandard.FIB);
            // Job builds a valid strip project, so zero spacing is the only missing input here.
            Data.VariableBeam.FRP.Parameter.sf = 0;
            Assert.False(Data.CheckParameterNull());

            // A sheet needs no spacing.
            Data.VariableBeam.FRP.Parameter.FRPTypeStrengthened = ParameterFRP.ListFRPTypeStrengthened[0];
            Assert.True(Data.CheckParameterNull());

            // A length too short for one strip lays none.
            Data.VariableBeam.FRP.Parameter.l = 0.05;
            // The sheet is still selected, so 0.05 m is shorter than its 0.1 m width.
            Assert.False(Data.CheckParameterNull());
        }
    }
}

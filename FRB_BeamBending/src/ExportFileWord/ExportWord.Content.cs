using System;
using System.Collections.Generic;
using FRB_BeamBending.Variables;

namespace FRB_BeamBending.ExportFileWord
{
    public partial class ExportWord
    {
        /// <summary>
        /// Fills the template's fields and tables (NumberTable) with the project, as the PDF report's
        /// sections 2.1 to 2.5 and 3 show it, between PrintWord and SaveAs2. Each row holds a
        /// description, a symbol, a colon, the value and a unit; a row with no value (null) is a
        /// sub-heading and has no colon.
        /// </summary>
        private void ExportContent()
        {
            printWord.WriteFields(new Dictionary<string, string>
            {
                { "ProjectName", GeneralVariable.Information.Project },
                { "CompanyName", GeneralVariable.Information.Company },
                { "NameOfEditor", GeneralVariable.Information.Name },
                { "MemberOfBeam", GeneralVariable.Information.Member },
                { "DateOfReport", GeneralVariable.Information.Date },
                { "DesignStandard", GeneralVariable.DesignStandard }
            });

            // Height and width are stored in metres and printed in millimetres.
            WriteTable(NumberTable.Geometry,
                new[] { "Height", "(h)", (BeamData.h * 1000).ToString("G15"), "(mm)" },
                new[] { "Width", "(b)", (BeamData.b * 1000).ToString("G15"), "(mm)" });

            WriteTable(NumberTable.Concrete,
                new[] { "Concrete strength class", "", BeamData.Concrete.Class, "" },
                new[] { "Concrete strength", "(f_ck)", BeamData.Concrete.fck.ToString(), "(Mpa)" },
                new[] { "Characteristic cylinder strength", "(f_ck,cylinder)", BeamData.Concrete.fck.ToString(), "(Mpa)" },
                new[] { "Characteristic cube strength", "(f_ck,cube)", BeamData.Concrete.fckcube.ToString(), "(Mpa)" });

            // d is measured from the face the bars lie by, ds from the other face.
            ParameterSteel As1 = BeamData.Steel.ParameterAs1;
            ParameterSteel As2 = BeamData.Steel.ParameterAs2;
            WriteTable(NumberTable.Steel,
                new[] { "Reinforcing steel class", "", BeamData.Steel.Material.Class, "" },
                new[] { "Elastic module", "(E_s)", BeamData.Steel.Material.Es.ToString(), "Gpa" },
                new[] { "Characteristic yield stress", "(f_yk)", BeamData.Steel.Material.fyk.ToString(), "Mpa" },
                new[] { "Characteristic tensile stress", "(f_tkc)", BeamData.Steel.Material.ftkc.ToString(), "Mpa" },
                new[] { "Bottom Steel Bars", "", null, "" },
                new[] { "Number and diameter of steel bars", "(n x ϕ)", Bars(As1), "" },
                new[] { "Total area of steel bars", "(A_s1)", SteelValue(As1, As1.As), "(mm^2)" },
                new[] { "Center of steel bars to beam bottom", "(d_1)", SteelValue(As1, As1.d), "(mm)" },
                new[] { "Center of steel bars to beam top", "(d_st)", SteelValue(As1, As1.ds), "(mm)" },
                new[] { "Top Steel Bars", "", null, "" },
                new[] { "Number and diameter of steel bars", "(n x ϕ)", Bars(As2), "" },
                new[] { "Total area of steel bars", "(A_s2)", SteelValue(As2, As2.As), "(mm^2)" },
                new[] { "Center of steel bars to beam bottom", "(d_2)", SteelValue(As2, As2.ds), "(mm)" },
                new[] { "Center of steel bars to beam top", "(d_sc)", SteelValue(As2, As2.d), "(mm)" });

            // The elongation is a percentage, printed as a ratio; the width is in metres and the
            // thickness in millimetres, so A_f = t_f x w_f x 1000 is in mm².
            WriteTable(NumberTable.FRP,
                new[] { BeamData.FRP.Material.Type, "", null, "" },
                new[] { "Modulus of elasticity of FRP", "(E_f)", BeamData.FRP.Material.Ef.ToString(), "Gpa" },
                new[] { "Tensile strength of FRP", "(f_f)", BeamData.FRP.Material.ftk.ToString(), "Mpa" },
                new[] { "Elongation at break", "(ε_fu)", (BeamData.FRP.Material.efu / 100).ToString("G15"), "" },
                new[] { "Density of FRP material", "(D)", BeamData.FRP.Material.D.ToString(), "(g/cm^3)" },
                new[] { "Dimensions of FRP laminate", "", null, "" },
                new[] { "Width of FRP laminate", "(w_f)", BeamData.FRP.Parameter.wf.ToString(), "(m)" },
                new[] { "Thickness of FRP laminate", "(t_f)", BeamData.FRP.Parameter.tf.ToString(), "(mm)" },
                new[] { "Area of FRP laminate", "(A_f)", BeamData.FRP.Parameter.Af.ToString("f2"), "(mm^2)" });

            WriteTable(NumberTable.ReductionFactors,
                new[] { "Partial coefficient for concrete reinforcement strength", "(γ_c)", BeamData.Concrete.FactorPartial.ToString(), "" },
                new[] { "Partial coefficient for steel reinforcement strength", "(γ_s)", BeamData.Steel.Material.FactorPartial.ToString(), "" },
                new[] { "Partial coefficient for composite material (FRP) strength", "(γ_f)", BeamData.FRP.Material.FactorPartial.ToString(), "" },
                new[] { "Creep coefficient of concrete", "(φ_e)", BeamData.Concrete.FactorCreep.ToString(), "" });

            // The factors of M_S and M_us are fixed; those of the factored moment are the project's.
            WriteTable(NumberTable.CorrespondingMoment,
                new[] { "Existing moment strength without FRP", "(M_o)", LoadData.Mo.ToString("f2"), "(kN.m)" },
                new[] { "Dead – load moment", "(M_DL)", LoadData.Mdl.ToString("f2"), "(kN.m)" },
                new[] { "Live – load moment", "(M_LL)", LoadData.Mll.ToString("f2"), "(kN.m)" },
                new[] { "Service – load moment", "(M_S = 1.00 M_DL + 1.00 M_LL)", LoadData.Ms.ToString("f2"), "(kN.m)" },
                new[] { "Unstrengthened moment limit", "(M_us = 1.10 M_DL + 0.75 M_LL)", LoadData.Mus.ToString("f2"), "(kN.m)" },
                new[] { "Factored moment", "(M_u = " + LoadData.FactorDL.ToString("f2") + " M_DL + " + LoadData.FactorLL.ToString("f2") + " M_LL)",
                    LoadData.Mrd.ToString("f2"), "(kN.m)" });
        }

        /// <summary>
        /// Writes the rows below the table's header row. The template holds one row of data: the
        /// rows added before it take its cells. The symbol and the unit mark their subscripts with
        /// '_' and superscripts with '^', which EditTextBookmark formats and removes.
        /// </summary>
        private void WriteTable(NumberTable Table, params string[][] Rows)
        {
            for (int i = 1; i < Rows.Length; i++)
                printWord.AddRowTable((int)Table, 2);
            for (int i = 0; i < Rows.Length; i++)
            {
                string[] Cells = { Rows[i][0], Rows[i][1], Rows[i][2] == null ? "" : ":", Rows[i][2] ?? "", Rows[i][3] };
                for (int j = 0; j < Cells.Length; j++)
                    printWord.WriteTableValue(Cells[j], (int)Table, i + 2, j + 1);
                printWord.EditTextBookmark(printWord.doc.Tables[(int)Table].Cell(i + 2, 2).Range.Paragraphs[1]);
                printWord.EditTextBookmark(printWord.doc.Tables[(int)Table].Cell(i + 2, 5).Range.Paragraphs[1]);
            }
        }

        /// <summary>
        /// The bar groups up to the last one that has bars, a line each, e.g. "3 x ϕ20" and
        /// "2 x ϕ16"; "-" with no steel.
        /// </summary>
        private static string Bars(ParameterSteel Steel)
        {
            int[] n = { Steel.n1, Steel.n2, Steel.n3, Steel.n4 };
            int[] Dia = { Steel.Dia1, Steel.Dia2, Steel.Dia3, Steel.Dia4 };
            double[] As = { Steel.As1, Steel.As2, Steel.As3, Steel.As4 };
            if (Steel.As <= 0) return "-";
            string text = n[0] + " x ϕ" + Dia[0];
            for (int i = 1; i <= Array.FindLastIndex(As, a => a > 0); i++)
                text += "\n" + n[i] + " x ϕ" + Dia[i];
            return text;
        }

        /// <summary>
        /// A value of a steel layer in whole units, or "-" with no steel.
        /// </summary>
        private static string SteelValue(ParameterSteel Steel, double Value)
        {
            return Steel.As <= 0 ? "-" : Value.ToString("f0");
        }
    }
}

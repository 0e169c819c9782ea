using FRP_BeamShear.Solutions;
using Microsoft.Office.Interop.Word;
using System.Collections.Generic;

namespace FRP_BeamShear.ExportFileWord
{
    public partial class ExportWord
    {
        /// <summary>
        /// Fills the template's fields and tables (NumberTable) with the project and the results of
        /// the last full solution, between PrintWord and SaveAs2. Each table row holds a
        /// description, a symbol, the value (column 3) and a unit; the rows only one standard
        /// computes are inserted, after the template's rows are written, since inserting shifts
        /// the rows below.
        /// </summary>
        private void ExportContent()
        {
            BaseCaseCalculation Case = Solution.Standard.Case;

            printWord.WriteFields(new Dictionary<string, string>
            {
                { "ProjectName", GeneralVariable.Information.Project },
                { "CompanyName", GeneralVariable.Information.Company },
                { "NameOfEditor", GeneralVariable.Information.Name },
                { "MemberOfBeam", GeneralVariable.Information.Member },
                { "DateOfReport", GeneralVariable.Information.Date },
                { "DesignStandard", GeneralVariable.DesignStandard },
                { "CalculationCase", Solution.NameCase }
            });

            // Geometry, in mm (the data is in m).
            WriteColumn(NumberTable.Geometry, (BeamData.b * 1000).ToString("f0"), (BeamData.h * 1000).ToString("f0"),
                (BeamData.hf * 1000).ToString("f0"), (BeamData.d * 1000).ToString("f0"));

            WriteColumn(NumberTable.Concrete, BeamData.Concrete.Class, Case.fck.ToString(), Case.Delta.ToString());

            // The FRP as the solver takes it: w_f, s_f and d_fv in mm, and s_f = w_f for a sheet.
            WriteColumn(NumberTable.FRP, BeamData.FRP.Material.Type, Case.FRPGrade, Case.Efk.ToString(), Case.efk.ToString("f4"),
                BeamData.FRP.Parameter.FRPTypeStrengthened, BeamData.FRP.Parameter.FRPConfiguration, Case.tf.ToString(), Case.n.ToString(),
                Case.wf.ToString("f0"), Case.sf.ToString("f0"), Case.dfv.ToString("f0"), Case.Alpha.ToString());

            WriteColumn(NumberTable.ReductionFactors, Case.FactorPartialConcrete.ToString(), Case.FactorPartialFRP.ToString());

            WriteColumn(NumberTable.ShearStrength, Case.Vo.ToString("f2"), Case.Vrq.ToString("f2"));

            WriteColumn(NumberTable.ResultCalculation, Case.fcd.ToString("f2"), Case.efu.ToString("f4"), Case.Efd.ToString("f0"),
                Case.efe.ToString("f4"), Case.Vf.ToString("f2"), Case.Vrd.ToString("f2"));
            // Equality passes, as in the solutions' Step5.
            bool Capable = Case.Vrd >= Case.Vrq;
            WriteRow(NumberTable.ResultCalculation, 7, null, Capable ? "V_rd ≥ V_rq" : "V_rd < V_rq", null, null);
            printWord.WriteTableValue(Capable ? "OK" : "NOT OK", (int)NumberTable.ResultCalculation, 7, 3, Capable ? WdColor.wdColorGreen : WdColor.wdColorRed);

            // ACI 440 factors the FRP share by φ and ψ_f; TR55 and FIB take the ratio ρ_f, and TR55
            // the cube strength for the debonding strain.
            if (Case is BaseCaseCalculationACI440 CaseACI440)
            {
                InsertRow(NumberTable.ResultCalculation, 6, "Factored contribution of the FRP", "ϕ x ψ_f x V_f", Case.VfFactored.ToString("f2"), "kN");
                InsertRow(NumberTable.ReductionFactors, 1, "FRP reduction factor", "ψ_f", CaseACI440.psi.ToString(), "");
                InsertRow(NumberTable.ReductionFactors, 1, "Strength reduction factor", "ϕ", CaseACI440.phi.ToString(), "");
            }
            else
            {
                InsertRow(NumberTable.ResultCalculation, 4, "FRP shear reinforcement ratio", "ρ_f", Case.pf.ToString("f4"), "");
                if (Case is BaseCaseCalculationTR55)
                    InsertRow(NumberTable.Concrete, 3, "Characteristic cube strength", "f_cu", BeamData.Concrete.fckcube.ToString(), "MPa");
            }
        }

        /// <summary>
        /// Writes the values in column 3 of a table's rows, from row 1 down.
        /// </summary>
        private void WriteColumn(NumberTable Table, params string[] Values)
        {
            for (int i = 0; i < Values.Length; i++)
                printWord.WriteTableValue(Values[i], (int)Table, i + 1, 3);
        }

        /// <summary>
        /// Inserts a row before the given one and writes it.
        /// </summary>
        private void InsertRow(NumberTable Table, int Row, string Name, string Symbol, string Value, string Unit)
        {
            printWord.AddRowTable((int)Table, Row);
            WriteRow(Table, Row, Name, Symbol, Value, Unit);
        }

        /// <summary>
        /// Writes the cells given (null leaves a cell as it is). The symbol marks its subscripts
        /// with '_', which EditTextBookmark formats and removes.
        /// </summary>
        private void WriteRow(NumberTable Table, int Row, string Name, string Symbol, string Value, string Unit)
        {
            string[] Cells = { Name, Symbol, Value, Unit };
            for (int i = 0; i < Cells.Length; i++)
                if (Cells[i] != null) printWord.WriteTableValue(Cells[i], (int)Table, Row, i + 1);
            printWord.EditTextBookmark(printWord.doc.Tables[(int)Table].Cell(Row, 2).Range.Paragraphs[1]);
        }
    }
}

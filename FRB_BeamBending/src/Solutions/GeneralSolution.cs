using FRB_BeamBending.Variables;
using static FRP_Beam.VariablesConstant;
namespace FRB_BeamBending.Solutions
{
    /// <summary>
    /// Lớp tính toán chính của mô hình
    /// </summary>
    public class GeneralSolution : BaseClass
    {
        #region Variables

        /// <summary>
        /// Instance của lớp GeneralSolution
        /// </summary>
        public static GeneralSolution Solution;

        public BaseSolution Standard;
        #endregion

        #region Constructor

        /// <summary>
        /// Liên Kết các loại mô hình theo tiêu chuẩn
        /// </summary>
        public GeneralSolution(VariableGeneral DataVariable, bool CalMinThickFRP = false)
        {
            // Any standard other than TR55 or FIB falls through to ACI440.
            if (DataVariable.DesignStandard == DesignStandard.NameStandard.TR55)
                this.Standard = new SolutionTR55(DataVariable, CalMinThickFRP);
            else if (DataVariable.DesignStandard == DesignStandard.NameStandard.FIB)
                this.Standard = new SolutionFIB(DataVariable, CalMinThickFRP);
            else
                this.Standard = new SolutionACI440(DataVariable, CalMinThickFRP);
            // The builders and the array are shared by reference. CheckWarning and NameCase are
            // copied once, so later changes to the standard are not seen.
            PresentCalculation = this.Standard.PresentCalculation;
            PresentResult = this.Standard.PresentResult;
            PresentWarning = this.Standard.PresentWarning;
            CheckWarning = Standard.CheckWarning;
            NameCase = Standard.NameCase;
        }

        #endregion

    }
}

using FRB_BeamBending.Solutions;
using FRP_BeamShear.Variables;
using static FRP_Beam.VariablesConstant;

namespace FRP_BeamShear.Solutions
{
    /// <summary>
    /// Runs the shear check of the project's design standard.
    /// </summary>
    public class GeneralSolution : BaseClass
    {
        /// <summary>
        /// The last full solution, which the calculation detail, the report and the drawing read.
        /// </summary>
        public static GeneralSolution Solution;

        public BaseSolution Standard;

        /// <summary>
        /// Any standard other than TR55 or FIB falls through to ACI440.
        /// </summary>
        public GeneralSolution(VariableGeneral DataVariable, bool CalMinThickFRP = false)
        {
            if (DataVariable.DesignStandard == DesignStandard.NameStandard.TR55)
                this.Standard = new SolutionTR55(DataVariable, CalMinThickFRP);
            else if (DataVariable.DesignStandard == DesignStandard.NameStandard.FIB)
                this.Standard = new SolutionFIB(DataVariable, CalMinThickFRP);
            else
                this.Standard = new SolutionACI440(DataVariable, CalMinThickFRP);
            TakePresent(this.Standard);
        }
    }
}

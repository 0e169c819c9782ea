/*
 * Loads the beam and load parameters from a VariableGeneral and then runs one of four calculation
 * cases, chosen by whether the section is a T-section and whether compression steel is present.
 * Construction sets everything up: the data objects are filled first, and only then does the
 * dispatch read them. The four case methods are virtual and empty here, so an instance of this
 * class on its own computes nothing. Setting Case pulls the presentation and warning members from
 * the assigned case object into this one.
 */
namespace FRB_BeamBending.Solutions
{
    using Variables;

    public class BaseSolution : BaseClass
    {
        private BaseCaseCalculation _Case;

        private ParameterBeam _DataBeam = new ParameterBeam();

        /// <summary>
        /// Both Input calls must come before Calculation, because the dispatch reads CheckBeamT and
        /// the compression steel area from DataBeam.
        /// </summary>
        public BaseSolution(VariableGeneral DataGeneral, bool CalMinThickFRP = false)
        {
            // Input data beam
            DataBeam.Input(DataGeneral.BeamParameter);
            // Input data load
            DataLoad.Input(DataGeneral.LoadParameter);
            // Calculation
            Calculation(CalMinThickFRP);
        }

        /// <summary>
        /// Infomation about beam
        /// </summary>
        public ParameterBeam DataBeam
        {
            get { return _DataBeam; }
            private set { _DataBeam = value; }
        }

        private ParameterLoad _DataLoad = new ParameterLoad();
        /// <summary>
        /// Infomation about load
        /// </summary>
        public ParameterLoad DataLoad
        {
            get { return _DataLoad; }
            private set { _DataLoad = value; }
        }

        public BaseCaseCalculation Case
        {
            get { return _Case; }
            // Reading members of _Case means that assigning null here throws a
            // NullReferenceException. Changes made to the case object later are seen here only if
            // Case is assigned again.
            set
            {
                _Case = value;
                PresentCalculation = _Case.PresentCalculation;
                PresentResult = _Case.PresentResult;
                PresentWarning = _Case.PresentWarning;
                CheckWarning = _Case.CheckWarning;
                NameCase = _Case.NameCase;
            }
        }

        /// <summary>
        /// Calculation and make content of calculation
        /// </summary>
        /// <param name="CalMinThickFRP">Only calculation</param>
        private void Calculation(bool CalMinThickFRP)
        {
            // For example, a T-section with ParameterAs2.As = 0 goes to CaseSinglyBeamT. A zero or
            // negative compression steel area is treated as singly reinforced.
            if (DataBeam.CheckBeamT)
            {
                if (DataBeam.Steel.ParameterAs2.As > 0) CaseDoublyBeamT(CalMinThickFRP);
                else CaseSinglyBeamT(CalMinThickFRP);
            }
            else
            {
                if (DataBeam.Steel.ParameterAs2.As > 0) CaseDoubly(CalMinThickFRP);
                else CaseSingly(CalMinThickFRP);
            }
        }

        /// <summary>
        /// The empty body means a plain BaseSolution produces no calculation text or result for
        /// this case.
        /// </summary>
        protected virtual void CaseSingly(bool CalMinThickFRP)
        {
        }

        protected virtual void CaseDoubly(bool CalMinThickFRP)
        {
        }

        protected virtual void CaseSinglyBeamT(bool CalMinThickFRP)
        {
        }

        protected virtual void CaseDoublyBeamT(bool CalMinThickFRP)
        {
        }
    }
}

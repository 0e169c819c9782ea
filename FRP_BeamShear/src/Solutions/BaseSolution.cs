using FRB_BeamBending.Solutions;
using FRP_BeamShear.Variables;

namespace FRP_BeamShear.Solutions
{
    /// <summary>
    /// Takes a copy of the beam and the shear forces, then runs the standard's shear case through
    /// CalShear. The calculation runs inside the constructor.
    /// </summary>
    public class BaseSolution : BaseClass
    {
        private BaseCaseCalculation _Case;
        private VariableBeam _DataBeam = new VariableBeam();
        private VariableStrength _DataStrength = new VariableStrength();

        public BaseSolution(VariableGeneral DataGeneral, bool CalMinThickFRP = false)
        {
            DataBeam.Input(DataGeneral.VariableBeam);
            DataStrength.Input(DataGeneral.VariableStrength);
            CalShear(CalMinThickFRP);
        }

        /// <summary>
        /// The beam as it was when the solution was made; the drawings read it.
        /// </summary>
        public VariableBeam DataBeam
        {
            get { return _DataBeam; }
            private set { _DataBeam = value; }
        }
        public VariableStrength DataStrength
        {
            get { return _DataStrength; }
            private set { _DataStrength = value; }
        }

        /// <summary>
        /// Setting Case copies its report buffers and flags into this object.
        /// </summary>
        public BaseCaseCalculation Case
        {
            get { return _Case; }
            set
            {
                _Case = value;
                TakePresent(_Case);
            }
        }

        protected virtual void CalShear(bool CalMinThickFRP)
        {
        }
    }
}

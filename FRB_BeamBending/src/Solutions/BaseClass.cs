using System.Text;

namespace FRB_BeamBending.Solutions
{
    /// <summary>
    /// Report output shared by all solutions: calculation text, result lines, warnings and the case
    /// name.
    /// </summary>
    public class BaseClass
    {
        #region Private
        private bool _CheckWarning;
        private string _NameCase;

        private StringBuilder _PresentCalculation = new StringBuilder();
        /// <summary>
        /// Always sized to three entries unless it is replaced.
        /// </summary>
        private string[] _PresentResult = new string[3];
        private StringBuilder _PresentWarning = new StringBuilder();
        #endregion

        #region Properties

        /// <summary>
        /// Lưu trữ giá trị tính toán (Được dùng để trình bày)
        /// </summary>
        public StringBuilder PresentCalculation
        {
            get { return this._PresentCalculation; }
            protected set { this._PresentCalculation = value; }

        }
        public string[] PresentResult
        {
            get { return this._PresentResult; }
            protected set { this._PresentResult = value; }
        }

        public StringBuilder PresentWarning
        {
            get { return this._PresentWarning; }
            protected set { this._PresentWarning = value; }
        }


        public bool CheckWarning
        {
            get { return this._CheckWarning; }
            protected set { this._CheckWarning = value; }
        }

        public string NameCase
        {
            get { return this._NameCase; }
            protected set { this._NameCase = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Takes over the report of the solution or case that did the work: the builders and the
        /// array are shared, the flag and the name copied.
        /// </summary>
        protected void TakePresent(BaseClass Source)
        {
            this.PresentCalculation = Source.PresentCalculation;
            this.PresentResult = Source.PresentResult;
            this.PresentWarning = Source.PresentWarning;
            this.CheckWarning = Source.CheckWarning;
            this.NameCase = Source.NameCase;
        }
        #endregion
    }
}

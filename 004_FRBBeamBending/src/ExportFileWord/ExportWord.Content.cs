using System;

namespace FRB_BeamBending.ExportFileWord
{
    public partial class ExportWord
    {
        /// <summary>
        /// Fills the template's fields and tables with the project and its results, between
        /// PrintWord and SaveAs2. The report's content is written with the bending outputs (issue
        /// 7); until then the report stops here.
        /// </summary>
        private void ExportContent()
        {
            throw new NotImplementedException("The report's content is not written yet (issue 7).");
        }
    }
}

using System;

namespace FRP_BeamShear.ExportFileWord
{
    public partial class ExportWord
    {
        /// <summary>
        /// Fills the template's fields and tables (NumberTable) with the project and its results,
        /// between PrintWord and SaveAs2. The report's content is written with the shear outputs
        /// (issue 10); until then the report stops here.
        /// </summary>
        private void ExportContent()
        {
            throw new NotImplementedException("The report's content is not written yet (issue 10).");
        }
    }
}

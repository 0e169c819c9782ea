using System;

namespace FRP_BeamShear.Variables
{
    /// <summary>
    /// Project details printed in the report's header and footer, as the bending program keeps them.
    /// </summary>
    [Serializable]
    public class Information : FRB_BeamBending.Variables.Information
    {
    }
}

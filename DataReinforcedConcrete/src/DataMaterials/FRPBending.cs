using System.Collections.Generic;

namespace DataReinforcedConcrete.DataMaterials
{
    /// <summary>
    /// Prefabricated FRP laminates (strips) for flexural strengthening, with typical values.
    /// </summary>
    public static class FRPBending
    {
        // Type, Ef (GPa), ftk (MPa), εfu (%), density (g/cm³).
        public static readonly List<VariableFRP> listData = new List<VariableFRP>()
        {
            new VariableFRP("CFRP laminate, normal modulus", 165, 2800, 1.70, 1.60),
            new VariableFRP("CFRP laminate, intermediate modulus", 210, 2400, 1.14, 1.60),
            new VariableFRP("CFRP laminate, high modulus", 300, 1300, 0.43, 1.60),
            new VariableFRP("AFRP laminate", 80, 1400, 1.75, 1.40),
            new VariableFRP("GFRP laminate", 40, 900, 2.25, 2.00)
        };
    }
}

using System.Collections.Generic;

namespace DataReinforcedConcrete.DataMaterials
{
    /// <summary>
    /// Reinforcing steel grades: the B500 classes of EN 1992-1-1 Annex C (ftk = k·fyk with the
    /// least k of each class) and the ASTM A615 grades used with ACI 318.
    /// </summary>
    public static class Steel
    {
        // Class, fyk, ftk (MPa), Es (GPa).
        public static readonly List<VariableSteel> listData = new List<VariableSteel>()
        {
            new VariableSteel("B500A", 500, 525, 200),
            new VariableSteel("B500B", 500, 540, 200),
            new VariableSteel("B500C", 500, 575, 200),
            new VariableSteel("Grade 40", 280, 420, 200),
            new VariableSteel("Grade 60", 420, 620, 200),
            new VariableSteel("Grade 75", 520, 690, 200)
        };
    }
}

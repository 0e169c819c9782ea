using System.Collections.Generic;

namespace DataReinforcedConcrete.DataMaterials
{
    /// <summary>
    /// Concrete strength classes of EN 1992-1-1, Table 3.1.
    /// </summary>
    public static class Concrete
    {
        // Class, fck, fck,cube, fctm (MPa), Ecm (GPa), εcu2 (‰).
        public static readonly List<VariableConcrete> listData = new List<VariableConcrete>()
        {
            new VariableConcrete("C12/15", 12, 15, 1.6, 27, 3.5),
            new VariableConcrete("C16/20", 16, 20, 1.9, 29, 3.5),
            new VariableConcrete("C20/25", 20, 25, 2.2, 30, 3.5),
            new VariableConcrete("C25/30", 25, 30, 2.6, 31, 3.5),
            new VariableConcrete("C30/37", 30, 37, 2.9, 33, 3.5),
            new VariableConcrete("C35/45", 35, 45, 3.2, 34, 3.5),
            new VariableConcrete("C40/50", 40, 50, 3.5, 35, 3.5),
            new VariableConcrete("C45/55", 45, 55, 3.8, 36, 3.5),
            new VariableConcrete("C50/60", 50, 60, 4.1, 37, 3.5),
            new VariableConcrete("C55/67", 55, 67, 4.2, 38, 3.1),
            new VariableConcrete("C60/75", 60, 75, 4.4, 39, 2.9),
            new VariableConcrete("C70/85", 70, 85, 4.6, 41, 2.7),
            new VariableConcrete("C80/95", 80, 95, 4.8, 42, 2.6),
            new VariableConcrete("C90/105", 90, 105, 5.0, 44, 2.6)
        };
    }
}

using System.Collections.Generic;

namespace DataReinforcedConcrete
{
    /// <summary>
    /// Nominal bar diameters in mm that the stirrup and bar boxes offer.
    /// </summary>
    public class SteelDiameter
    {
        public static SteelDiameter Data = new SteelDiameter();

        public List<int> list = new List<int>() { 6, 8, 10, 12, 14, 16, 18, 20, 22, 25, 28, 32, 40 };
    }
}

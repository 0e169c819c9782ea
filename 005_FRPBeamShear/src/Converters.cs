using System;
using System.Globalization;
using System.Windows.Data;

namespace FRP_BeamShear
{
    /// <summary>
    /// Shows a value of the data in the unit its label states: the value times the factor given
    /// as ConverterParameter (1000 shows metres in mm), and a typed value divided by it. The shown
    /// value is rounded to 9 decimals, so 1.001 m reads 1001 and not 1000.9999999999999.
    /// </summary>
    public class UnitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Math.Round(System.Convert.ToDouble(value) * Factor(parameter), 9);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An empty box leaves the data as it is.
            if (value == null) return Binding.DoNothing;
            return System.Convert.ToDouble(value) / Factor(parameter);
        }

        private static double Factor(object parameter)
        {
            return System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
        }
    }
}

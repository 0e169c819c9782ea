using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;

namespace FRB_BeamBending
{
    /// <summary>
    /// Converts a DataGridRow Index Number into a 1-based value.
    /// </summary>
    class RowNumberConverter : IValueConverter
    {
        /// <summary>
        /// GetIndex is 0-based, so the first row shows 1. Anything other than a DataGridRow throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DataGridRow row = value as DataGridRow;

            if (row == null)
                throw new InvalidOperationException("This converter class can only be used with DataGridRow elements.");

            return row.GetIndex() + 1;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Checked when the bound value equals the parameter; checking writes the parameter back,
    /// unchecking returns null.
    /// </summary>
    public class RadioConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
                return value.Equals(parameter);

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Convert.ToBoolean(value) ? parameter : null;
        }
    }

    /// <summary>
    /// Shows a value in the unit its box's label states while the data keeps the unit its readers
    /// use: the box shows the value times the parameter (1000 for m in mm, GPa in MPa), and what
    /// is typed is divided by it. An emptied box leaves the value as it was.
    /// </summary>
    public class UnitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Rounded, so 1.009 m shows as 1009 and not 1008.9999999999999.
            double shown = Math.Round(System.Convert.ToDouble(value) * System.Convert.ToDouble(parameter, System.Globalization.CultureInfo.InvariantCulture), 9);
            return System.Convert.ChangeType(shown, Nullable.GetUnderlyingType(targetType) ?? targetType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return Binding.DoNothing;
            return System.Convert.ToDouble(value) / System.Convert.ToDouble(parameter, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

}

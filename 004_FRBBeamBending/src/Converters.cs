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

}

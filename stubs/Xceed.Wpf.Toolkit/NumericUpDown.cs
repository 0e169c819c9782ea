// Stand-in for the Xceed WPF toolkit (Extended.Wpf.Toolkit): the common part of DoubleUpDown and
// IntegerUpDown, a text box whose bindable Value follows its Text.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A text box holding one number. Value is null while the text is empty or not a number; the
    /// text is read and written with the invariant culture ("0.25").
    /// </summary>
    public class NumericUpDown<T> : TextBox where T : struct, IParsable<T>, IFormattable
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(T?), typeof(NumericUpDown<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public T? Value
        {
            get => (T?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// The text is rewritten only when it does not already read as the new value, so typing
        /// "0." keeps the point while Value is 0.
        /// </summary>
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumericUpDown<T> upDown = (NumericUpDown<T>)d;
            if (!Equals(upDown.ReadText(), e.NewValue))
                upDown.Text = upDown.Value?.ToString(null, CultureInfo.InvariantCulture) ?? "";
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            T? value = ReadText();
            if (!Equals(value, Value)) Value = value;
        }

        private T? ReadText()
        {
            return T.TryParse(Text, CultureInfo.InvariantCulture, out T value) ? value : null;
        }
    }
}

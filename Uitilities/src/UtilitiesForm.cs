using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;

namespace Uitilities
{
    /// <summary>
    /// Input filters for the numeric boxes: a key is refused (e.Handled) when the box's text with
    /// it typed in would no longer be the start of a positive number, "12." included.
    /// </summary>
    public static class UtilitiesForm
    {
        public static void PreviewTextInputTextBox(object sender, TextCompositionEventArgs e, TextBox textBox)
        {
            e.Handled = !IsNumber(textBox, e.Text, @"^[0-9]*\.?[0-9]*$");
        }

        public static void PreviewTextInputDoubleUpDown(object sender, TextCompositionEventArgs e, DoubleUpDown doubleUpDown)
        {
            PreviewTextInputTextBox(sender, e, doubleUpDown);
        }

        public static void PreviewTextInputIntegerUpDown(object sender, TextCompositionEventArgs e, IntegerUpDown integerUpDown)
        {
            e.Handled = !IsNumber(integerUpDown, e.Text, @"^[0-9]*$");
        }

        /// <summary>
        /// The typed text replaces the selection, as the box would do.
        /// </summary>
        private static bool IsNumber(TextBox textBox, string input, string pattern)
        {
            string text = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, input);
            return Regex.IsMatch(text, pattern);
        }
    }
}

// Stand-in for the Xceed WPF toolkit (Extended.Wpf.Toolkit): the numeric input box for decimals.
namespace Xceed.Wpf.Toolkit
{
    public class DoubleUpDown : NumericUpDown<double>
    {
    }
}

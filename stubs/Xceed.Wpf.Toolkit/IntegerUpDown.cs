// Stand-in for the Xceed WPF toolkit (Extended.Wpf.Toolkit): the numeric input box for whole numbers.
namespace Xceed.Wpf.Toolkit
{
    public class IntegerUpDown : NumericUpDown<int>
    {
    }
}

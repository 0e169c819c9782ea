// Stands in for WPF's System.Windows.Visibility (PresentationCore) in the tests on Linux, where
// WPF does not load; the programs use WPF's own.
namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Hidden,
        Collapsed
    }
}

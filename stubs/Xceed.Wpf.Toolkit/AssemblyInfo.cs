// Stand-in for the Xceed WPF toolkit (Extended.Wpf.Toolkit): maps its XAML namespace to the
// stand-in controls. The markup compiler reads this only from a referenced assembly.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

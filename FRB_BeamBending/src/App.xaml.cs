/*
 * Sets up behaviour shared by every TextBox in the application and opens a project file passed on
 * the command line. OnStartup registers class handlers, so clicking, tabbing into or
 * double-clicking any box selects its whole text. Application_Startup acts only when given exactly
 * one argument that names an existing file: it stores the file's full path in
 * VariableGeneral.GeneralData and loads it through LoadDataBin.
 */
using FRB_BeamBending.Load_and_Save_File;
using FRB_BeamBending.Variables;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FRB_BeamBending {
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application {


        protected override void OnStartup(StartupEventArgs e) {

            EventManager.RegisterClassHandler(typeof(TextBox), UIElement.PreviewMouseLeftButtonDownEvent, new System.Windows.Input.MouseButtonEventHandler(SelectivelyIgnoreMouseButton));
            EventManager.RegisterClassHandler(typeof(TextBox), UIElement.GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText));
            EventManager.RegisterClassHandler(typeof(TextBox), TextBox.MouseDoubleClickEvent, new RoutedEventHandler(SelectAllText));
            // base.OnStartup raises the Startup event, so the class handlers above are in place
            // before any Startup handler runs.
            base.OnStartup(e);
        }



        void SelectivelyIgnoreMouseButton(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DependencyObject parent = e.OriginalSource as UIElement;
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var textBox = (TextBox)parent;
                // Only the first click into an unfocused box is swallowed. Marking it handled
                // keeps the caret from replacing the select-all done on focus, while later clicks
                // place the caret as usual.
                if (!textBox.IsKeyboardFocusWithin)
                {
                    textBox.Focus();
                    e.Handled = true;
                }
            }
        }

        void SelectAllText(object sender, RoutedEventArgs e)
        {

            var textBox = e.OriginalSource as TextBox;
            if (textBox != null)
                textBox.SelectAll();
        }

        void Application_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length == 1)
            {
                FileInfo file = new FileInfo(e.Args[0]);
                if (file.Exists)
                {
                    VariableGeneral.GeneralData.NameFile = file.FullName;
                    LoadDataBin LoadData = new LoadDataBin();
                    LoadData.LoadData(VariableGeneral.GeneralData.NameFile);
                }
            }
        }

    }
}

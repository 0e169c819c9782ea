using FRP_BeamShear.Load_and_Save_File;
using FRP_BeamShear.Variables;
using System.IO;
using System.Windows;

namespace FRP_BeamShear
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        void Application_Startup(object sender, StartupEventArgs e)
        {
            // Exactly one argument is taken as a file to load, as when opened through a file
            // association; a path that does not exist is ignored. The main window, created after
            // this, reads the name and the loaded data.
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

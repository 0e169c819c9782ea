/*
 * Loads a saved project in two steps: the file is deserialized into the private Data, and Data is
 * then passed to GeneralData.Input. A file that cannot be opened, or whose content fails to
 * deserialize, returns before the second step and leaves GeneralData unchanged.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using FRB_BeamBending.Load_and_Save_File;
using FRP_BeamShear.Variables;

namespace FRP_BeamShear.Load_and_Save_File
{
    public class LoadDataBin
    {
        private VariableGeneral Data = new VariableGeneral();

        public void LoadData(string FilePath)
        {
            // The loop body runs once: break follows a successful read, and return follows a
            // failed one, so LoadData() below runs only after a read succeeds.
            while (true)
            {
                try
                {
                    using (FileStream streamLoad = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new ProjectTypeBinder(typeof(VariableGeneral).Assembly, typeof(ProjectTypeBinder).Assembly);

                        Data.Input((VariableGeneral)formatter.Deserialize(streamLoad));
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is SerializationException)
                {
                    // A file that cannot be read, or that is not a project, leaves the project as it is.
                    return;
                }

                break;
            }

            LoadData();
        }

        public void LoadData()
        {
            VariableGeneral.GeneralData.Input(Data);
        }
    }
}

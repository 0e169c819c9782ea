/*
 * Reads a project file into a private VariableGeneral and then copies it into the shared
 * GeneralData. A file that cannot be read or deserialized returns early and leaves the shared
 * project unchanged.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using FRB_BeamBending.Variables;

namespace FRB_BeamBending.Load_and_Save_File
{
    public class LoadDataBin
    {
        private VariableGeneral Data = new VariableGeneral();

        public void LoadData(string FilePath)
        {
            do
            {
                try
                {
                    using (FileStream stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        // Only types from VariableGeneral's assembly, plus Visibility, can be
                        // built. Any other type throws SerializationException, which the catch
                        // below handles.
                        formatter.Binder = new ProjectTypeBinder(typeof(VariableGeneral).Assembly);
                        this.Data.Input((VariableGeneral)formatter.Deserialize(stream));
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is SerializationException)
                {
                    // A file that cannot be read, or that is not a project, leaves the project as it is.
                    return;
                }
                break;
            } while (true);

            // This is reached only after a successful read, so shared data is replaced only by a
            // fully loaded project.
            this.LoadData();
        }

        public void LoadData()
        {
            VariableGeneral.GeneralData.Input(this.Data);
        }
    }
}

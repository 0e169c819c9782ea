using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using FRP_BeamShear.Variables;

namespace FRP_BeamShear.Load_and_Save_File
{
    public class LoadDataBin
    {
        private VariableGeneral Data = new VariableGeneral();

        public void LoadData(string FilePath)
        {
            while (true)
            {
                try
                {
                    using (FileStream streamLoad = new FileStream(FilePath, FileMode.Open))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();

                        // The file is read into the private copy first. The shared project changes
                        // only after a full read, so a failed read leaves it as it was.
                        Data.Input((VariableGeneral)formatter.Deserialize(streamLoad));
                    }
                }
                catch (IOException)
                {
                    // A file that cannot be read leaves the project as it is.
                    return;
                }

                break;
            }

            LoadData();
        }

        /// <summary>
        /// Copies the last loaded data into the shared project. Before any load, this copies a
        /// fresh VariableGeneral.
        /// </summary>
        public void LoadData()
        {
            VariableGeneral.GeneralData.Input(Data);
        }
    }
}

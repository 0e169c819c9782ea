/*
 * Saves the program's current data to a file with .NET binary serialization. It first copies the
 * global VariableGeneral.GeneralData into a private snapshot, then serializes that snapshot.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using FRP_BeamShear.Variables;

namespace FRP_BeamShear.Load_and_Save_File
{
    public class SaveDataBin
    {
        /// <summary>
        /// Snapshot overwritten by each call to SaveData(); this is the object written to the file.
        /// </summary>
        private VariableGeneral Data = new VariableGeneral();

        public void SaveData(string FilePath)
        {
            // Refreshes the snapshot first so the file reflects the current global state.
            SaveData();

            // The loop body runs once: on success it breaks, and an IOException is rethrown to the
            // caller.
            while (true)
            {
                try
                {
                    // FileMode.Create creates the file, or truncates an existing one before
                    // writing.
                    using (FileStream streamSave = new FileStream(FilePath, FileMode.Create))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();

                        formatter.Serialize(streamSave, Data);
                    }
                }
                catch (IOException)
                {
                    throw;
                }

                break;
            }
        }

        public void SaveData()
        {
            Data.Input(VariableGeneral.GeneralData);
        }
    }
}

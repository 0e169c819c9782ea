/*
 * Copies the shared static general data into a private instance and writes it to a file with
 * BinaryFormatter. The path overload calls the parameterless SaveData first, so the file always
 * holds the values current at save time.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using FRB_BeamBending.Variables;

namespace FRB_BeamBending.Load_and_Save_File
{
    public class SaveDataBin
    {
        private VariableGeneral Data = new VariableGeneral();

        public void SaveData(String FilePath)
        {
            this.SaveData();

            do
            {
                try
                {
                    // FileMode.Create makes a new file or truncates an existing one before
                    // writing.
                    using (FileStream stream = new FileStream(FilePath, FileMode.Create))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(stream, this.Data);
                    }
                }
                catch (IOException)
                {
                    throw;
                }
                // The break ends the loop after a single pass, and an IOException is rethrown to
                // the caller.
                break;
            } while (true);

        }

        public void SaveData()
        {
            this.Data.Input(VariableGeneral.GeneralData);
        }
    }
}

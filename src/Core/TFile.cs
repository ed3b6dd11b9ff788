/*
 * Writes an object graph to a file with BinaryFormatter, creating the file or overwriting it at
 * the given path.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Core
{
    public static class TFile
    {
        public static void SaveToBinFile(string path, object data)
        {
            using (FileStream stream = File.Create(path))
            {
                new BinaryFormatter().Serialize(stream, data);
            }
        }
    }
}

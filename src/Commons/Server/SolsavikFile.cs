/*
 * Reads a whole file and passes its bytes through SolsavikDecrypt from GameData.Helpers. It
 * returns either the resulting bytes or those bytes decoded as UTF-8.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using Utility = GameData.Helpers;

namespace Commons.Server
{
    class SolsavikFile
    {
        public static byte[] ReadAllBytes(string path)
        {
            // Backslashes become forward slashes before both the file read and the decrypt call,
            // so both receive the same path string.
            path = path.Replace('\\', '/');
            using (MemoryStream os = new MemoryStream())
            {
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
                {
                    Utility.SolsavikDecrypt(ms, os, path, 149);
                    return os.ToArray();
                }
            }
        }

        public static string ReadAllText(string path)
        {
            path = path.Replace('\\', '/');
            using (MemoryStream os = new MemoryStream())
            {
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
                {
                    Utility.SolsavikDecrypt(ms, os, path, 149);
                    return System.Text.Encoding.UTF8.GetString(os.ToArray());
                }
            }
        }
    }
}

using System;
using System.IO;
using System.Text;

namespace TestCEF.Model
{
    public static class ReadBase64
    {
        /// <summary>
        /// Returns the UTF-8 text that the Base64 file at path holds (a relative path is taken from
        /// the program's folder), or an empty string when there is no such file.
        /// </summary>
        public static string ReadB64File(string path)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            if (!File.Exists(file))
            {
                return string.Empty;
            }
            return Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(file).Trim()));
        }
    }
}

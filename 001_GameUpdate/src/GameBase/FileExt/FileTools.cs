using System.IO;
using System.Text;

namespace GameBase.FileExt
{
    public static class FileTools
    {
        public static bool IsExistFile(string path) { return File.Exists(path); }

        public static bool IsExistDirectory(string path) { return Directory.Exists(path); }

        public static void DeleteFile(string path) { File.Delete(path); }

        /// <summary>Null when the file is missing.</summary>
        public static byte[] FileToBytes(string path) { return File.Exists(path) ? File.ReadAllBytes(path) : null; }

        /// <summary>Null when the file is missing.</summary>
        public static string FileToString(string path) { return File.Exists(path) ? File.ReadAllText(path) : null; }

        /// <summary>True when the folder is there afterwards.</summary>
        public static bool CreateDirectory(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>Writes the text in that encoding, making its folder first.</summary>
        public static void WriteText(string path, string text, Encoding encoding)
        {
            CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text, encoding);
        }

        /// <summary>Writes the text as UTF-8; with overwrite false an existing file is kept.</summary>
        public static void WriteText2(string path, string text, bool overwrite)
        {
            if (overwrite || !File.Exists(path)) WriteText(path, text, Encoding.UTF8);
        }
    }
}

using System.IO;
using System.IO.Compression;

namespace Tests
{
    static class Folders
    {
        public static string New(params (string name, string text)[] files)
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            foreach (var (name, text) in files) File.WriteAllText(Path.Combine(folder, name), text);
            return folder;
        }

        /// <summary>
        /// A zip with an entry that leaves the folder it is extracted into.
        /// </summary>
        public static string EscapingArchive()
        {
            var path = Path.Combine(New(), "Update.zip");
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create)) zip.CreateEntry("../x");
            return path;
        }
    }
}

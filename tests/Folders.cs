using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using AutoUpdater;
using Example;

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

        /// <summary>
        /// A scene of the example on a free loopback port, whose server folder publishes version
        /// (none when null) with its archive (none when archive is false), and whose launcher
        /// installs into a folder of its own without quitting.
        /// </summary>
        public static Scene Scene(string version, bool archive = true)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var server = New();
            if (version != null)
            {
                var game = New(("Version.txt", version), ("Game.exe", "game"));
                File.Copy(Path.Combine(game, "Version.txt"), Path.Combine(server, "Version.txt"));
                if (archive) Zipper.Zip(game, Path.Combine(server, "Update.zip"));
            }

            var scene = new Scene(server, "Game.exe", port);
            var work = New();
            scene.Launcher.InstallFolder = Path.Combine(work, "Game");
            scene.Launcher.DownloadLocation = Path.Combine(work, "Temp.zip");
            scene.Launcher.QuitOnLaunchGame = false;
            return scene;
        }
    }
}

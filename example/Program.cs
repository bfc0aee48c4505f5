using System;
using System.IO;
using System.Threading;
using AutoUpdater;
using AutoUpdater.Authentication;
using AutoUpdater.Launchers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// One launcher scene: the components with their fields set and their events wired, as Unity's
    /// inspector would leave them.
    /// </summary>
    public class Scene
    {
        public HttpServer Server = new HttpServer();
        public WindowsLauncher Launcher = new WindowsLauncher();
        public LauncherUI UI = new LauncherUI { StatusText = new Text(), SpinnerIcon = new Image() };

        public Scene(string serverFolder, string executable, int port)
        {
            Server.Port = port;
            Server.VersionFilepath = Path.Combine(serverFolder, "Version.txt");
            Server.UpdateFilepath = Path.Combine(serverFolder, "Update.zip");
            Server.Authenticator = new ExampleAuthenticator();

            Launcher.Client = new AutoUpdater.HttpClient { Url = $"http://localhost:{port}/", Authenticator = new ExampleAuthenticator() };
            Launcher.Installer = new ZipInstaller();
            Launcher.ExecutableFileName = executable;
            Launcher.OnDownloadingGame = new UnityEvent();
            Launcher.OnLauncherFailed = new UnityEvent<string>();
            Launcher.OnLaunchingGame = new UnityEvent();

            Launcher.Client.OnDownloadProgress.AddListener(UI.OnDownloadProgress);
            Launcher.Installer.OnInstallingGame.AddListener(UI.OnInstallingGame);
            Launcher.OnLaunchingGame.AddListener(UI.OnLaunchingGame);
        }
    }

    /// <summary>
    /// Does Unity's part: starts the scene, then runs frames until the launcher quits or fails.
    /// </summary>
    public static class Program
    {
        private const int BoundSeconds = 60;

        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.WriteLine("Usage: <server folder> <executable> <port>");
                return 2;
            }

            var scene = new Scene(args[0], args[1], int.Parse(args[2]));
            int? exitCode = null;
            Application.quitting += () => exitCode = 0;
            scene.Launcher.OnLauncherFailed.AddListener(message =>
            {
                Console.WriteLine(message);
                exitCode = 1;
            });

            scene.Server.SendMessage("Start");
            scene.UI.SendMessage("Start");
            scene.Launcher.SendMessage("Start");

            string status = string.Empty;
            var started = DateTime.Now;
            for (var last = started; exitCode == null; Thread.Sleep(16))
            {
                if ((DateTime.Now - started).TotalSeconds > BoundSeconds)
                {
                    Console.WriteLine(Messages.Timeout($"The launcher did not finish in {BoundSeconds} seconds."));
                    exitCode = 1;
                }
                Time.deltaTime = (float)(DateTime.Now - last).TotalSeconds;
                last = DateTime.Now;
                scene.UI.SendMessage("Update");
                if (scene.UI.StatusText.text != status) Console.WriteLine(status = scene.UI.StatusText.text);
            }

            scene.Server.StopServer();
            return exitCode.Value;
        }
    }
}

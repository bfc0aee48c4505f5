/*
 * Abstract Unity component that joins a Client, an Installer and a subclass's LaunchGame into one
 * update-then-launch pass. Unity calls Start once, and Start either launches at once or awaits
 * Run. Run raises OnDownloadingGame, OnLaunchingGame or OnLauncherFailed as it moves through its
 * steps, and sends the text built by Messages to Logger.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

namespace AutoUpdater
{
    public abstract class Launcher : MonoBehaviour
    {
        /// <summary>
        /// Run calls Client on every pass but calls Installer only when the versions differ;
        /// neither is checked for null first.
        /// </summary>
        [Header("Launcher Settings")]
        public Client Client;
        [Tooltip("The installer that will be used when installing the game.")]
        public Installer Installer;

        [Tooltip("The download location. You can leave this empty if you want.")]
        public string DownloadLocation = "Temp.zip";
        [Tooltip("The path to the folder where the application is/will be installed. This should be the relative path from the launcher root folder.")]
        public string InstallFolder = "Game";
        [Tooltip("The relative path from the installation folder to the version file.")]
        public string LocalVersionFilepath = "Version.txt";

        [Tooltip("If the game should be automatically updated.")]
        public bool AutoUpdate = true;
        [Tooltip("If the game should be automatically launched when it's up to date.")]
        public bool AutoLaunchGame = true;
        [Tooltip("If the launched should quit when game is started.")]
        public bool QuitOnLaunchGame = true;

        public UnityEvent OnDownloadingGame;
        public UnityEvent<string> OnLauncherFailed;
        public UnityEvent OnLaunchingGame;

        /// <summary>
        /// Flow: fetch remote version, read local version, then either optionally launch directly or
        /// download, install and optionally launch; AutoLaunchGame decides both launches. Each failure
        /// logs an error, raises OnLauncherFailed and returns early.
        /// </summary>
        public async Task Run()
        {
            string remoteVersion = await Client.GetRemoteVersion();

            // A null remote version ends the pass before any local file is read.
            if (remoteVersion == null)
            {
                string m = Messages.LauncherFailed("Failed to get the latest version.");
                Logger.Error(m);
                OnLauncherFailed?.Invoke(m);
                return;
            }
            else Logger.Info(Messages.RemoteVersionInfo(remoteVersion));

            // Relative parts resolve against the working directory, so the defaults give
            // Game/Version.txt; if LocalVersionFilepath is rooted, Path.Combine returns it alone.
            string localVersionFilepath = Path.Combine(InstallFolder, LocalVersionFilepath);
            string localVersion = null;

            // A missing version file leaves localVersion null, which leads to a download rather
            // than a failure.
            if (File.Exists(localVersionFilepath))
            {
                localVersion = File.ReadAllText(localVersionFilepath);

                if (localVersion == null)
                {
                    string m = Messages.FileNotFound(localVersionFilepath);
                    Logger.Error(m);
                    OnLauncherFailed?.Invoke(m);
                    return;
                }
            }

            Logger.Info(Messages.LocalVersionInfo(localVersion));

            // Ordinal equality is exact and sees whitespace, so a file containing "1.0" plus a
            // newline does not match a remote "1.0" and causes a download.
            if (localVersion != null && string.Equals(localVersion, remoteVersion, StringComparison.Ordinal))
            {
                if (AutoLaunchGame)
                {
                    OnLaunchingGame?.Invoke();
                    await LaunchGame();
                }
            }
            else
            {
                OnDownloadingGame?.Invoke();

                // The same DownloadLocation path is then given to Installer as its source.
                bool success = await Client.Download(DownloadLocation);

                if (!success)
                {
                    string m = Messages.LauncherFailed("The download failed.");
                    Logger.Error(m);
                    OnLauncherFailed?.Invoke(m);
                    return;
                }

                bool installed = await Installer.Install(DownloadLocation, InstallFolder);

                if (!installed)
                {
                    string m = Messages.LauncherFailed("The installation failed.");
                    Logger.Error(m);
                    OnLauncherFailed?.Invoke(m);
                    return;
                }
                else
                {
                    Logger.Info($"Installed game {DownloadLocation} into {InstallFolder}");

                    if (AutoLaunchGame)
                    {
                        OnLaunchingGame?.Invoke();
                        await LaunchGame();
                    }
                }
            }
        }

        /// <summary>
        /// Because Start is async void, Unity does not wait for the update; the awaits continue
        /// after Start returns.
        /// </summary>
        private async void Start()
        {
            if (!AutoUpdate)
            {
                // This path skips OnLaunchingGame, which Run raises before each launch.
                if (AutoLaunchGame) await LaunchGame();
                return;
            }

            await Run();
        }

        /// <summary>
        /// Subclasses start the game here, and Run and Start await the task it returns.
        /// </summary>
        public abstract Task LaunchGame();
    }
}

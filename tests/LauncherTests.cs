using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AutoUpdater;
using AutoUpdater.Authentication;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LauncherTests
    {
        private static async Task<List<string>> Run(Scene scene)
        {
            var events = new List<string>();
            scene.Launcher.OnDownloadingGame.AddListener(() => events.Add("downloading"));
            scene.Launcher.OnLaunchingGame.AddListener(() => events.Add("launching"));
            scene.Launcher.OnLauncherFailed.AddListener(message => events.Add(message));
            scene.Launcher.Client.OnDownloadProgress.AddListener(progress => events.Add(progress + " %"));
            scene.Server.StartServer();
            try
            {
                await scene.Launcher.Run();
            }
            finally
            {
                scene.Server.StopServer();
            }
            return events;
        }

        [Fact]
        public async Task Run_downloads_and_installs_an_update()
        {
            var scene = Folders.Scene("1.1\n");

            var events = await Run(scene);

            Assert.Equal("1.1\n", File.ReadAllText(Path.Combine(scene.Launcher.InstallFolder, "Version.txt")));
            Assert.Equal(new[] { "downloading", "100 %", "launching" }, new[] { events.First(), events[events.Count - 2], events.Last() });
        }

        [Fact]
        public async Task Run_launches_an_installed_game_that_is_up_to_date()
        {
            var scene = Folders.Scene("1.1");
            Zipper.Unzip(scene.Server.UpdateFilepath, scene.Launcher.InstallFolder);

            Assert.Equal(new[] { "launching" }, await Run(scene));
            scene.Launcher.AutoLaunchGame = false;
            Assert.Empty(await Run(scene));
        }

        [Fact]
        public async Task Run_reports_each_failure()
        {
            var noServer = Folders.Scene(null);
            Assert.Equal(new[] { "Launcher failed. Failed to get the latest version." }, await Run(noServer));

            var noArchive = Folders.Scene("1.1", archive: false);
            Assert.Equal(new[] { "downloading", "Launcher failed. The download failed." }, await Run(noArchive));

            var escaping = Folders.Scene("1.1", archive: false);
            File.Copy(Folders.EscapingArchive(), escaping.Server.UpdateFilepath);
            Assert.Equal("Launcher failed. The installation failed.", (await Run(escaping)).Last());
        }

        [Fact]
        public async Task Authenticators_let_in_only_the_right_clients()
        {
            var scene = Folders.Scene("1.1");
            var client = scene.Launcher.Client;
            scene.Server.StartServer();
            try
            {
                Assert.Equal("1.1", await client.GetRemoteVersion());
                client.Authenticator = new ExampleAuthenticator { Password = "wrong" };
                Assert.Null(await client.GetRemoteVersion());

                scene.Server.Authenticator = new TokenAuthenticator { Token = "token" };
                client.Authenticator = new TokenAuthenticator { Token = "token" };
                Assert.Equal("1.1", await client.GetRemoteVersion());
                client.Authenticator = new TokenAuthenticator { Token = "other" };
                Assert.Null(await client.GetRemoteVersion());

                scene.Server.Authenticator = new CredentialsAuthenticator();
                client.Authenticator = new ExampleAuthenticator();
                Assert.Null(await client.GetRemoteVersion());
            }
            finally
            {
                scene.Server.StopServer();
            }
        }

        [Fact]
        public async Task LauncherUI_shows_the_update_and_turns_the_spinner()
        {
            var scene = Folders.Scene("1.1");
            var ui = scene.UI;
            ui.SendMessage("Start");
            var shown = new List<string>();
            scene.Launcher.Client.OnDownloadProgress.AddListener(_ => shown.Add(ui.StatusText.text));
            scene.Launcher.Installer.OnInstallingGame.AddListener(() => shown.Add(ui.StatusText.text));
            scene.Launcher.OnLaunchingGame.AddListener(() => shown.Add(ui.StatusText.text));

            await Run(scene);
            Time.deltaTime = 0.5f;
            ui.SendMessage("Update");

            Assert.Equal(new[] { "Updating 100 %", "Installing Game", "Launching Game" }, shown.Skip(shown.Count - 3));
            Assert.Equal(75f, ui.SpinnerIcon.transform.eulerAngles.z);
        }
    }
}

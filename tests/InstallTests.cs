using System.IO;
using System.Threading.Tasks;
using AutoUpdater;
using Xunit;

namespace Tests
{
    public class InstallTests
    {
        [Fact]
        public async Task Install_replaces_the_old_install_with_the_archive()
        {
            var archive = Path.Combine(Folders.New(), "Update.zip");
            Assert.True(Zipper.Zip(Folders.New(("Version.txt", "2")), archive));
            var target = Folders.New(("Old.txt", "old"));
            var installer = new ZipInstaller();
            int installing = 0;
            installer.OnInstallingGame.AddListener(() => installing++);

            Assert.True(await installer.Install(archive, target));

            Assert.Equal("2", File.ReadAllText(Path.Combine(target, "Version.txt")));
            Assert.False(File.Exists(Path.Combine(target, "Old.txt")));
            Assert.Equal(1, installing);
        }

        [Fact]
        public async Task Install_and_Zip_refuse_bad_sources_and_leave_the_old_install()
        {
            var target = Folders.New(("Old.txt", "old"));
            var installer = new ZipInstaller();
            int installing = 0;
            installer.OnInstallingGame.AddListener(() => installing++);

            Assert.False(await installer.Install(Folders.EscapingArchive(), target));
            Assert.True(File.Exists(Path.Combine(target, "Old.txt")));
            Assert.False(File.Exists(Path.Combine(target, "..", "x")));

            installing = 0;
            Assert.False(await installer.Install(Path.Combine(target, "Missing.zip"), target));
            Assert.Equal(0, installing);

            Assert.False(Zipper.Zip(Path.Combine(target, "Missing"), Path.Combine(target, "Update.zip")));
        }
    }
}

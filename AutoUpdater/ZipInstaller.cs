/*
 * Checks that the archive exists, logging and returning false when it is missing, then raises
 * OnInstallingGame and extracts the archive through Zipper.Unzip.
 */
using System.IO;
using System.Threading.Tasks;

namespace AutoUpdater
{
    public class ZipInstaller : Installer
    {
        public override async Task<bool> Install(string source, string target)
        {
            if (!File.Exists(source))
            {
                Logger.Error(Messages.FileNotFound(source));
                return await Task.FromResult(false);
            }

            OnInstallingGame?.Invoke();
            
            // Unzip runs synchronously on the calling thread; Task.FromResult only wraps its bool
            // result.
            return await Task.FromResult(Zipper.Unzip(source, target));
        }
    }
}

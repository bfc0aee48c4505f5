using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

namespace AutoUpdater.Launchers
{
	/// <summary>
	/// A launcher class specifically for Windows. It will lauch and close the game on Windows machines.
	/// </summary>
	public class WindowsLauncher : Launcher
	{
		[Header("Windows Settings")]
		[Tooltip("The time to wait before closing the launcher application.")]
		/// <summary>
		/// The time in seconds to wait before closing this application after launching the game. (Default: 3)
		/// </summary>
		public int QuitDelaySeconds = 3;
		[Tooltip("The launcher needs to know what to launch. This should be the relative path from the installation folder to the exectuable file of your game.")]
		/// <summary>
		/// The name of the exectutable file to launch in the game's installation folder.
		/// </summary>
		public string ExecutableFileName = string.Empty;

		public override async Task LaunchGame()
		{
			// GetFullPath resolves any ".." segments in the relative executable path, so the
			// existence check and the logged message both use the final absolute path.
			var path = Path.GetFullPath(Path.Combine(InstallFolder, ExecutableFileName));
			if (!File.Exists(path))
			{
				Logger.Error(Messages.LauncherFailed(Messages.FileNotFound(path)));
				return;
			}
			
			// The executable is handed to the operating system by path rather than started as a
			// process.
			Application.OpenURL(path);

			if (!QuitOnLaunchGame) return;
			// Delay is in milliseconds, so 3 seconds becomes 3000 ms. A value of zero quits at
			// once, and a negative value other than -1 makes Task.Delay throw.
			await Task.Delay(1000 * QuitDelaySeconds);
			Application.Quit();
		}
	}
}

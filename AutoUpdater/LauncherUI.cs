/*
 * Shows updater progress in a text label and spins an icon every frame; callbacks overwrite the
 * label for the download, install and launch stages.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AutoUpdater {
    public class LauncherUI : MonoBehaviour {
        public Text StatusText;
        public Image SpinnerIcon;

        void Start() => StatusText.text = string.Empty;

        /// <summary>
        /// Scaling by deltaTime gives 150 degrees per second about the z axis, whatever the frame
        /// rate.
        /// </summary>
        void Update() => SpinnerIcon.transform.Rotate(new Vector3(0f, 0f, 150) * Time.deltaTime);

        public void OnDownloadProgress(int progress) => StatusText.text = "Updating " + progress + " %";

        public void OnInstallingGame() => StatusText.text = "Installing Game";

        public void OnLaunchingGame() => StatusText.text = "Launching Game";
    }
}

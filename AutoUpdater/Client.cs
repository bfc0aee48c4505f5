using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

namespace AutoUpdater
{
    /// <summary>
    /// Base for update clients. GetRemoteVersion returns null when the latest version can't be had;
    /// Download writes the update archive to filepath and returns false on failure.
    /// </summary>
    public abstract class Client : MonoBehaviour
    {
        [Header("Optional Client Settings")]
        [Tooltip("Optional authenticator to be used when communicating with the server.")]
        public AutoUpdaterAuthenticator Authenticator;

        public UnityEvent<int> OnDownloadProgress = new UnityEvent<int>();

        public abstract Task<string> GetRemoteVersion();

        public abstract Task<bool> Download(string filepath);
    }
}

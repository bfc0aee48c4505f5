/*
 * Abstract Unity component for the serving side; Start calls StartServer only when AutoStart is
 * set, and subclasses implement StartServer and StopServer.
 */
using UnityEngine;

namespace AutoUpdater
{
    public abstract class Server : MonoBehaviour
    {
        [Header("Required Server Settings")]
        public bool AutoStart = true;
        public int Port = 80;

        [Header("Optional Server Settings")]
        [Tooltip("Optional authenticator to be used when communicating with clients.")]
        public AutoUpdaterAuthenticator Authenticator;

        private void Start()
        {
            if (AutoStart) StartServer();
        }

        public abstract void StartServer();

        public abstract void StopServer();
    }
}

using System.Threading.Tasks;
using UnityEngine;

namespace AutoUpdater
{
    /// <summary>
    /// Authenticates clients with a server: the client sends the username and password from
    /// OnClientAuthenticate, and the server lets it in when OnServerAuthenticate returns true.
    /// </summary>
    public abstract class AutoUpdaterAuthenticator : MonoBehaviour
    {
        public abstract Task<(string, string)> OnClientAuthenticate();

        public abstract Task<bool> OnServerAuthenticate(string username, string password);
    }
}

/*
 * Abstract Unity component whose Install is awaited by Launcher after a download; it returns true
 * on success.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

namespace AutoUpdater
{
    public abstract class Installer : MonoBehaviour
    {
        public UnityEvent OnInstallingGame = new UnityEvent();

        public abstract Task<bool> Install(string source, string target);
    }
}

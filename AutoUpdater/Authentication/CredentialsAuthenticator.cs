/*
 * Sends empty credentials from the client and refuses every server check, leaving working login to
 * subclasses that override both methods.
 */
using System.Threading.Tasks;

namespace AutoUpdater.Authentication {
	public class CredentialsAuthenticator : AutoUpdaterAuthenticator {
		public override Task<(string, string)> OnClientAuthenticate() {
			return Task.FromResult((string.Empty, string.Empty));
		}

		public override Task<bool> OnServerAuthenticate(string username, string password) {
			return Task.FromResult(false);
		}
	}
}

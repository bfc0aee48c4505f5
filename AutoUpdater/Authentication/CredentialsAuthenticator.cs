using System.Threading.Tasks;

namespace AutoUpdater.Authentication {
	public class CredentialsAuthenticator : AutoUpdaterAuthenticator {
		public override Task<(string, string)> OnClientAuthenticate() {
			return Task.FromResult((string.Empty, string.Empty));
		}

		public override async Task<bool> OnServerAuthenticate(string username, string password) {
			return await Task.FromResult(false);
		}
	}
}

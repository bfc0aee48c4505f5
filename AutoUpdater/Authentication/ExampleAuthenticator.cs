/*
 * Checks one username and password pair held in public fields: the client sends the pair and the
 * server accepts only an exact match.
 */
using System;
using System.Threading.Tasks;

namespace AutoUpdater.Authentication {
	public class ExampleAuthenticator : CredentialsAuthenticator {
		public string Username = "User";
		public string Password = "Password";
		public override Task<(string, string)> OnClientAuthenticate() {
			return Task.FromResult((Username, Password));
		}

		public override Task<bool> OnServerAuthenticate(string username, string password) {
			Logger.Info("Authenticating username " + username);
			// Ordinal comparison is case-sensitive, and both values must match.
			return Task.FromResult(string.Equals(username, Username, StringComparison.Ordinal) && string.Equals(password, Password, StringComparison.Ordinal));
		}
	}
}

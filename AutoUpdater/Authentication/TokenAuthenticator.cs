/*
 * Uses one token as the username, with an empty password, and the server ignores the password.
 */
using System;
using System.Threading.Tasks;

namespace AutoUpdater.Authentication {
	public class TokenAuthenticator : AutoUpdaterAuthenticator {
		public string Token;

		public override Task<(string, string)> OnClientAuthenticate() {
			return Task.FromResult((Token, string.Empty));
		}

		public override Task<bool> OnServerAuthenticate(string username, string password) {
			// While Token is null, every attempt is rejected.
			return Task.FromResult(Token != null && string.Equals(username, Token, StringComparison.Ordinal));
		}
	}
}

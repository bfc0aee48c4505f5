using System;
using System.Threading.Tasks;

namespace AutoUpdater.Authentication {
	public class TokenAuthenticator : AutoUpdaterAuthenticator {
		public string Token;

		public override async Task<(string, string)> OnClientAuthenticate() {
			return await Task.FromResult((Token, string.Empty));
		}

		public override async Task<bool> OnServerAuthenticate(string username, string password) {
			return await Task.FromResult(Token != null && string.Equals(username, Token, StringComparison.Ordinal));
		}
	}
}

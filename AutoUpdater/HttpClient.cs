using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using NetHttpClient = System.Net.Http.HttpClient;

namespace AutoUpdater
{
    /// <summary>
    /// Asks an HttpServer at Url for the latest version and downloads its archive, sending the
    /// Authenticator's pair as Basic credentials when one is set.
    /// </summary>
    public class HttpClient : Client
    {
        [Header("Http Client Settings")]
        [Tooltip("The address of the update server, ending with a slash.")]
        public string Url = "http://localhost/";

        private static readonly NetHttpClient http = new NetHttpClient();

        public override async Task<string> GetRemoteVersion()
        {
            using (var response = await Get("version"))
            {
                return response == null ? null : await response.Content.ReadAsStringAsync();
            }
        }

        public override async Task<bool> Download(string filepath)
        {
            using (var response = await Get("download"))
            {
                if (response == null) return false;

                long length = response.Content.Headers.ContentLength ?? 0, received = 0;
                int read, reported = -1;
                var buffer = new byte[81920];
                using (var source = await response.Content.ReadAsStreamAsync())
                using (var target = File.Create(filepath))
                {
                    while ((read = await source.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        await target.WriteAsync(buffer, 0, read);
                        received += read;
                        // An unknown length counts what has arrived as the whole.
                        int percentage = (int)(100 * received / Math.Max(length, received));
                        if (percentage == reported) continue;
                        reported = percentage;
                        OnDownloadProgress.Invoke(percentage);
                        Logger.Info(Messages.DownloadProgress(percentage, filepath));
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Returns the response of a successful GET of Url + path, else logs why and returns null.
        /// </summary>
        private async Task<HttpResponseMessage> Get(string path)
        {
            var url = Url + path;
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            if (Authenticator != null)
            {
                var (username, password) = await Authenticator.OnClientAuthenticate();
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password)));
            }

            HttpResponseMessage response;
            try
            {
                response = await http.SendAsync(request, HttpCompletionOption.ResponseHeadersRead);
            }
            catch (HttpRequestException e)
            {
                Logger.Error(Messages.CouldNotConnect(e.Message));
                return null;
            }

            if (response.IsSuccessStatusCode) return response;
            Logger.Error(Messages.HttpRequestError(url, ((int)response.StatusCode).ToString(), await response.Content.ReadAsStringAsync()));
            response.Dispose();
            return null;
        }
    }
}

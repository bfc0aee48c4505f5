using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace AutoUpdater
{
    /// <summary>
    /// Serves the version file at /version and the update archive at /download over HTTP on every
    /// interface at Port. With an Authenticator, each request's Basic credentials must pass it.
    /// </summary>
    public class HttpServer : Server
    {
        [Header("Http Server Settings")]
        [Tooltip("The path to the file that holds the latest version.")]
        public string VersionFilepath = "Version.txt";
        [Tooltip("The path to the archive of the latest version.")]
        public string UpdateFilepath = "Update.zip";

        private HttpListener listener;

        public override void StartServer()
        {
            listener = new HttpListener();
            listener.Prefixes.Add($"http://*:{Port}/");
            listener.Start();
            _ = Listen(listener);
        }

        public override void StopServer() => listener?.Close();

        private async Task Listen(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                _ = Answer(context);
            }
        }

        private async Task Answer(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                if (Authenticator != null)
                {
                    // Basic credentials are "username:password" in base64; none gives an empty pair.
                    var header = context.Request.Headers["Authorization"];
                    var pair = header != null && header.StartsWith("Basic ")
                        ? Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(':', 2)
                        : new[] { string.Empty, string.Empty };
                    if (pair.Length < 2 || !await Authenticator.OnServerAuthenticate(pair[0], pair[1]))
                    {
                        Logger.Warning(Messages.AuthenticationMessage(false));
                        response.StatusCode = 401;
                        return;
                    }
                }

                var route = context.Request.Url.AbsolutePath;
                var path = route == "/version" ? VersionFilepath : route == "/download" ? UpdateFilepath : null;
                if (path == null || !File.Exists(path))
                {
                    if (path != null) Logger.Error(route == "/version" ? Messages.VersionFileNotFound(path) : Messages.FileNotFound(path));
                    response.StatusCode = 404;
                    return;
                }

                // The file goes out as stored, so the version text is compared byte for byte.
                using (var file = File.OpenRead(path))
                {
                    response.ContentLength64 = file.Length;
                    await file.CopyToAsync(response.OutputStream);
                }
            }
            finally
            {
                response.Close();
            }
        }
    }
}

/*
 * Builds the text for log entries and failure reports in one place; Launcher sends these strings
 * to Logger and to OnLauncherFailed listeners.
 */
namespace AutoUpdater
{
    public static class Messages
    {
        public static string ConnectionStatus(string status)
        {
            return $"Connection status: {status}";
        }

        /// <summary>
        /// DownloadProgress(40) gives "Downloaded 40 % " with a trailing space, and
        /// DownloadProgress(40, "a.zip") gives "Downloaded 40 % to a.zip".
        /// </summary>
        public static string DownloadProgress(int percentage, string filepath = "")
        {
            return $"Downloaded {percentage} % {(string.IsNullOrEmpty(filepath) ? string.Empty : $"to {filepath}")}";
        }

        /// <summary>
        /// variableName is added after "found" with only a space: DirectoryNotFound("x", "Dir")
        /// gives "Directory x was not found Dir". An empty name leaves a trailing space.
        /// </summary>
        public static string DirectoryNotFound(string path, string variableName = "")
        {
            return $"Directory {path} was not found {(!string.IsNullOrEmpty(variableName) ? variableName : "")}";
        }

        public static string InvalidArgument(string argumentName, string reason = "")
        {
            // An empty reason leaves a trailing space after the period.
            return $"Argument {argumentName} was invalid. {reason}";
        }

        public static string NullReference(string name)
        {
            return $"Null reference exception, {name} was null.";
        }

        public static string AuthenticationMessage(bool success) => success ? "Authentication successful" : "Authentication failed";

        /// <summary>
        /// Launcher passes short reasons, which gives text such as "Launcher failed. The download
        /// failed."
        /// </summary>
        public static string LauncherFailed(string reason) => $"Launcher failed. {reason}";

        public static string FileReadException(string filepath, string exceptionMessage)
        {
            return $"An exception occurred when reading the file {filepath}. The exception message was {exceptionMessage}";
        }

        public static string FileNotFound(string path) => $"The file {path} was not found";
        public static string VersionFileNotFound(string path) => $"Version file was not found at {path}";
        /// <summary>
        /// The code is taken as a string, so callers choose how to format the status.
        /// </summary>
        public static string HttpRequestError(string url, string code, string content) => $"The Http request to the url {url} failed with code {code}. {content}";
        public static string SerializationError(string errorMessage) => $"Serialization failed due to {errorMessage}";
        public static string CouldNotConnect(string reason = "") => $"Could not connect. {reason}";
        /// <summary>
        /// Null and empty both print "null", so an empty remote version looks the same as a missing
        /// one in the log.
        /// </summary>
        public static string RemoteVersionInfo(string remoteVersion) => $"Remote version is {(string.IsNullOrEmpty(remoteVersion) ? "null" : remoteVersion)}";
        public static string ChunkDownloadTimeout() => "Failed to download a chunk in time. Decrease the chunk size or increase the download timeout.";
        public static string Timeout(string context) => $"Operation timed out. {context}";
        public static string NotConnected(string context = "") => $"Error, not connected. {context}";
        /// <summary>
        /// A missing local version file logs "Local version is null", the same as an empty file.
        /// </summary>
        public static string LocalVersionInfo(string localVersion) => $"Local version is {(string.IsNullOrEmpty(localVersion) ? "null" : localVersion)}";
        public static string EncryptionError(string reason) => $"Encryption error. {reason}";
        public static string AuthenticationError(string reason) => $"Authentication error. {reason}";
        public static string IndexOutOfRange(string variableName, int value) => $"Index for {variableName} is out of range: {value}";
    }
}

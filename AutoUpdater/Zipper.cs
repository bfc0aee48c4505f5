using System;
using System.IO;
using Ionic.Zip;
using UnityEngine;

namespace AutoUpdater
{
    /// <summary>
    /// Just encapsulates some calls to ave the rest of the code easier to read
    /// </summary>
    public static class Zipper
    {
        /// <summary>
        /// Zips up an entire directory to the target
        /// </summary>
        /// <param name="source">directory to zip</param>
        /// <param name="target">zip file</param>
        /// <returns>whether zipping succeeded</returns>
        public static bool Zip(string source, string target)
        {
            if (!Directory.Exists(source))
                return false;

            // Any existing archive is deleted first, so the output holds only this directory's
            // contents.
            if (File.Exists(target))
                File.Delete(target);

            using (var zip = new ZipFile())
            {
                zip.AddDirectory(source);
                zip.Save(target);
            }

            return true;
        }

        /// <summary>
        /// Unzips an entire archive to the target
        /// </summary>
        /// <param name="source">zip file to extract</param>
        /// <param name="target">directory to extract to</param>
        /// <returns>whether unzipping succeeded</returns>
        public static bool Unzip(string source, string target)
        {
            if (!File.Exists(source))
            {
                Debug.LogError("Zipfile at " + source + " does not exist");
                return false;
            }

            using (var zip = new ZipFile(source))
            {
                // The archive is validated before anything is deleted, so a rejected archive
                // leaves the old install untouched.
                if (!EntriesStayInside(zip, target))
                {
                    Debug.LogError("Zipfile at " + source + " contains entries outside of " + target);
                    return false;
                }
            }

            // The old folder is removed so files dropped from the new archive don't linger.
            if (Directory.Exists(target))
                Directory.Delete(target, true);

            using (var zip = new ZipFile(source))
            {
                zip.ExtractAll(target);
            }

            return true;
        }

        private static bool EntriesStayInside(ZipFile zip, string target)
        {
            var root = Path.GetFullPath(target);
            // A trailing separator keeps a sibling like "Game2" from passing a prefix check
            // against "Game".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;

            foreach (var entry in zip)
            {
                // Full paths resolve ".." segments, so an entry such as "../x" lands outside root
                // and fails the prefix check.
                var destination = Path.GetFullPath(Path.Combine(root, entry.FileName));
                // The second check admits an entry that resolves to the root folder itself.
                if (!destination.StartsWith(root, StringComparison.Ordinal) &&
                    !string.Equals(destination + Path.DirectorySeparatorChar, root, StringComparison.Ordinal))
                    return false;
            }

            return true;
        }
    }
}

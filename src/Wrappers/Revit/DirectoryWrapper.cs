/*
 * Routes file-system queries through System.IO.Directory behind the IDirectoryWrapper interface.
 */
using System;
using System.IO;

namespace Brameria.Wrappers.Revit
{
    internal class DirectoryWrapper : IDirectoryWrapper
    {
        public string[] GetFiles(string path, string searchPattern)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }
            if (searchPattern == null)
            {
                throw new ArgumentNullException(nameof(searchPattern));
            }

            // Returns the full paths of matching files in the given directory only, not in its
            // subfolders.
            return Directory.GetFiles(path, searchPattern);
        }

        /// <summary>
        /// Returns false rather than throwing for a null, empty or invalid path.
        /// </summary>
        public bool Exists(string path) => Directory.Exists(path);
    }
}

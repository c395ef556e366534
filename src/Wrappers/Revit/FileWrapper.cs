/*
 * Deletes a file with File.Delete after rejecting null, empty or whitespace-only paths with
 * ArgumentException. File.Delete itself does not throw when the file is absent.
 */
using System;
using System.IO;

namespace Brameria.Wrappers.Revit
{
    internal class FileWrapper : IFileWrapper
    {
        public void Delete(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(path));
            }

            File.Delete(path);
        }
    }
}

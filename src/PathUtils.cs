/*
 * Creates an empty, uniquely named file in the user's temp directory and returns its full path.
 * The random name gets the given extension and an optional prefix. FileMode.CreateNew fails when
 * the name already exists, which triggers a retry with a new name. The file stays on disk for the
 * caller.
 */
using System.IO;

namespace Brameria
{
    internal static class PathUtils
    {
        public static string GetTempFileName(string extension, string prefix = null)
        {
            string fileName;

            int failures = 0;

            var success = false;
            do
            {
                fileName = Path.GetRandomFileName();

                fileName = Path.ChangeExtension(fileName, extension);

                if (!string.IsNullOrEmpty(prefix))
                {
                    fileName = prefix + fileName;
                }

                fileName = Path.Combine(Path.GetTempPath(), fileName);

                try
                {
                    using (new FileStream(fileName, FileMode.CreateNew))
                    {
                        // Do nothing.
                    }

                    success = true;
                }
                catch(IOException ex)
                {
                    // Any IOException counts as a failure, not only a name clash; the tenth
                    // failure throws with the last exception as its inner exception.
                    failures++;

                    if (failures == 10)
                    {
                        throw new IOException("No unique temporary file name is available.", ex);
                    }
                }
            }
            while (!success);

            return fileName;
        }
    }
}

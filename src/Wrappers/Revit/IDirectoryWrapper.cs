/*
 * Directory access for the file system: a file listing filtered by a search pattern, and a check
 * that a path exists.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IDirectoryWrapper
    {
        string[] GetFiles(string path, string searchPattern);
        bool Exists(string path);
    }
}

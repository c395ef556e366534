/*
 * Deletes a single file by its path.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IFileWrapper
    {
        void Delete(string path);
    }
}

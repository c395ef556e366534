/*
 * Wraps an imported instance. The null check runs after the base constructor has already taken the
 * argument.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class ImportInstanceWrapper : ElementWrapper, IImportInstanceWrapper {
    public ImportInstance ImportInstance { get; }

    public ImportInstanceWrapper(ImportInstance importInstance) : base(importInstance) {
        ImportInstance = importInstance ?? throw new ArgumentNullException(nameof(importInstance));
    }
}

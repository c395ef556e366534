/*
 * Failure handling settings for a transaction; they are passed back through
 * ITransactionWrapper.SetFailureHandlingOptions before committing.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IFailureHandlingOptionsWrapper
    {
        void SetFailuresPreprocessor(IFailuresPreprocessor failuresPreprocessor);
        void SetClearAfterRollback(bool clearAfterRollback);
    }
}

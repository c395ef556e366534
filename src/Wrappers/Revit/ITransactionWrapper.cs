/*
 * Transaction contract: Start, then Commit or RollBack; failure handling options are read, changed
 * and set back between Start and Commit.
 */
using Autodesk.Revit.DB;
using System;

namespace Brameria.Wrappers.Revit
{
    public interface ITransactionWrapper : IDisposable
    {
        TransactionStatus Commit();
        IFailureHandlingOptionsWrapper GetFailureHandlingOptions();
        void RollBack();
        void SetFailureHandlingOptions(IFailureHandlingOptionsWrapper options);
        TransactionStatus Start();
    }
}

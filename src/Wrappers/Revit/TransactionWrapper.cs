/*
 * Wraps a Revit transaction, passing start, commit, roll back and dispose through and converting
 * failure handling options to and from their wrapper. Start must come before Commit or RollBack.
 */
using System;
using Autodesk.Revit.DB;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

public class TransactionWrapper : ITransactionWrapper
{
    public Autodesk.Revit.DB.Transaction Transaction { get; }

    public TransactionWrapper(Autodesk.Revit.DB.Transaction transaction)
    {
        Transaction = transaction ?? throw new ArgumentNullException(nameof(transaction));
    }

    public TransactionStatus Commit() => Transaction.Commit();

    public TransactionStatus Start()
    {
        return Transaction.Start();
    }

    public void RollBack()
    {
        Transaction.RollBack();
    }

    public IFailureHandlingOptionsWrapper GetFailureHandlingOptions()
    {
        // Usual pattern: get the options, change them through the wrapper, then hand them back
        // with SetFailureHandlingOptions.
        return new FailureHandlingOptionsWrapper(Transaction.GetFailureHandlingOptions());
    }

    public void SetFailureHandlingOptions(IFailureHandlingOptionsWrapper options)
    {
        if (options == null) throw new ArgumentNullException(nameof(options));
        // Only a FailureHandlingOptionsWrapper is accepted; it is unwrapped to the Revit options
        // object.
        Transaction.SetFailureHandlingOptions(((FailureHandlingOptionsWrapper)options).FailureHandlingOptions);
    }

    public void Dispose()
    {
        Transaction.Dispose();
    }
}

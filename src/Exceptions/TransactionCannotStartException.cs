/*
 * Raised when a Revit transaction does not start; the returned status is kept in a property and
 * shown in the French message.
 */
using System;
using Autodesk.Revit.DB;

namespace Brameria.Exceptions
{
    public class TransactionCannotStartException : Exception
    {
        public TransactionStatus TransactionStatus { get; }

        public TransactionCannotStartException(TransactionStatus transactionStatus) : base($"La transaction n'a pas pu démarrer (statut : {transactionStatus}).")
        {
            TransactionStatus = transactionStatus;
        }
    }
}

/*
 * Wraps a Revit FailureHandlingOptions object and forwards its two setters to it. Changes land on
 * the wrapped options instance. They apply to a transaction only if that same instance is given to
 * it.
 */
using System;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public class FailureHandlingOptionsWrapper : IFailureHandlingOptionsWrapper
    {
        public FailureHandlingOptions FailureHandlingOptions { get; }

        public FailureHandlingOptionsWrapper(FailureHandlingOptions failureHandlingOptions)
        {
            FailureHandlingOptions = failureHandlingOptions ?? throw new ArgumentNullException(nameof(failureHandlingOptions));
        }

        public void SetFailuresPreprocessor(IFailuresPreprocessor failuresPreprocessor)
        {
            // Null is rejected here with an ArgumentNullException naming the argument, before the
            // call reaches Revit.
            if (failuresPreprocessor == null)
            {
                throw new ArgumentNullException(nameof(failuresPreprocessor));
            }

            FailureHandlingOptions.SetFailuresPreprocessor(failuresPreprocessor);
        }

        public void SetClearAfterRollback(bool clearAfterRollback)
        {
            // The flag is passed on as given; a bool needs no null check.
            FailureHandlingOptions.SetClearAfterRollback(clearAfterRollback);
        }
    }
}

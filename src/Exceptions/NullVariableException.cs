/*
 * Exception whose message quotes the name of a variable that was found null.
 */
using System;

namespace Brameria.Exceptions
{
    public class NullVariableException : Exception
    {
        public NullVariableException(string variableName) : base($"The variable \"{variableName}\" is null.")
        {
        }
    }
}

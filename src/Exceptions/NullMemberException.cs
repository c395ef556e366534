/*
 * Exception whose message names a member that was found null.
 */
using System;

namespace Brameria.Exceptions
{
    public class NullMemberException : Exception
    {
        public NullMemberException(string memberName) : base($"The member \"{memberName}\" is null.")
        {
        }
    }
}

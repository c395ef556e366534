using System;

namespace Brameria.Exceptions
{
    /// <summary>
    /// An error that the user can fix: shown in a task dialog with its instructions, not reported.
    /// </summary>
    public class UserErrorException : Exception
    {
        public string? Instructions { get; set; }

        public UserErrorException(string message) : base(message)
        {
        }

        public UserErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

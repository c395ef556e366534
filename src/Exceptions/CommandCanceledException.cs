using System;

namespace Brameria.Exceptions
{
    /// <summary>
    /// Thrown when the user cancels a command: CommandUtils turns it into Result.Cancelled.
    /// </summary>
    public class CommandCanceledException : Exception
    {
        public CommandCanceledException() : base("La commande a été annulée.")
        {
        }
    }
}

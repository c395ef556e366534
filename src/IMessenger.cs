/*
 * Shows the user informational messages and errors the user can fix.
 */
using Brameria.Exceptions;

namespace Brameria;

public interface IMessenger
{
    void Info(string message);

    void ShowUserException(UserErrorException exception);
}

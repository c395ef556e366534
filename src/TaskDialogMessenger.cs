/*
 * Single messenger instance. Info shows a plain task dialog. User errors show the exception
 * message as the main instruction and its instructions as the content, with null instructions
 * replaced by an empty string.
 */
using System;
using Autodesk.Revit.UI;
using Brameria.Exceptions;

namespace Brameria;

/// <summary>
/// Shows the add-in's messages in Revit task dialogs.
/// </summary>
public class TaskDialogMessenger : IMessenger
{
    private const string TITLE = "Pleiades";

    public static TaskDialogMessenger Instance { get; } = new TaskDialogMessenger();

    /// <summary>
    /// The private constructor leaves Instance as the only way to get a messenger.
    /// </summary>
    private TaskDialogMessenger()
    {
    }

    public void Info(string message)
    {
        if (message == null)
        {
            throw new ArgumentNullException(nameof(message));
        }

        TaskDialog.Show(TITLE, message);
    }

    public void ShowUserException(UserErrorException exception)
    {
        if (exception == null)
        {
            throw new ArgumentNullException(nameof(exception));
        }

        var taskDialog = new TaskDialog(TITLE)
        {
            MainInstruction = exception.Message,
            MainContent = exception.Instructions ?? string.Empty
        };
        taskDialog.Show();
    }
}

/*
 * Runs a command body and turns its outcome into a Revit Result. A cancellation becomes Cancelled.
 * A user error is shown in a dialog and becomes Failed. Any other exception is tagged with the
 * document path and user name, passed to the error report manager, and becomes Failed.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Brameria.Exceptions;
using System;

namespace Brameria
{
    internal static class CommandUtils
    {
        public static Result Execute(InternalExecute internalExecute, ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (internalExecute == null)
            {
                throw new ArgumentNullException(nameof(internalExecute));
            }
            try
            {
                // The body's message and elements flow back to Revit through the ref and shared
                // arguments.
                return internalExecute(commandData, ref message, elements);
            }
            catch (CommandCanceledException)
            {
                return Result.Cancelled;
            }
            catch (UserErrorException userError)
            {
                TaskDialogMessenger.Instance.ShowUserException(userError);
                return Result.Failed;
            }
            catch (Exception ex) when (!System.Diagnostics.Debugger.IsAttached)
            {
                if (commandData != null)
                {
                    // The null-conditional chain covers the case where no document is active, and
                    // the path is recorded only if one is open.
                    if (commandData.Application?.ActiveUIDocument?.Document != null)
                    {
                        ex.Data["ActiveUIDocument.Document.PathName"] = commandData.Application.ActiveUIDocument.Document.PathName;
                    }
                    // May store null when the application or its user name is unavailable.
                    ex.Data["Username"] = commandData.Application?.Application?.Username;
                }
                ErrorReportManager.HandleUnexpectedException(TaskDialogMessenger.Instance, ex);
                return Result.Failed;
            }
        }
    }
}

/*
 * Wraps the ExternalCommandData given to a Revit external command. Each read of UIApplication
 * builds a new UIApplicationWrapper around the command's application.
 */
using Autodesk.Revit.UI;

namespace Brameria.Wrappers.Revit
{
    internal class ExternalCommandDataWrapper : IExternalCommandDataWrapper
    {
        public ExternalCommandData CommandData { get; }
        public IUIApplicationWrapper UIApplication => new UIApplicationWrapper(CommandData.Application);

        public ExternalCommandDataWrapper(ExternalCommandData commandData)
        {
            CommandData = commandData ?? throw new System.ArgumentNullException(nameof(commandData));
        }
    }
}

/*
 * Data passed to a command, giving access to the UI application and from there to the active
 * document.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IExternalCommandDataWrapper
    {
        IUIApplicationWrapper UIApplication { get; }
    }
}

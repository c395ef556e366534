/*
 * Builds ribbon push-button data from a command type and an availability type, with an optional
 * large image.
 */
using System;
using Autodesk.Revit.UI;

namespace Brameria;

internal static class UIUtils
{
    public static PushButtonData CreatePushButton<TCommand, TAvailability>(string text, string? largeImageUri)
        where TCommand : IExternalCommand
        where TAvailability : IExternalCommandAvailability
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            throw new ArgumentException("Value cannot be null or whitespace.", nameof(text));
        }

        var commandType = typeof(TCommand);
        // Revit later loads the command from this assembly location and full class name, and
        // checks availability through AvailabilityClassName. The example host reads both names
        // back from each button.
        var pushButtonData = new PushButtonData(commandType.Name, text, commandType.Assembly.Location, commandType.FullName)
        {
            AvailabilityClassName = typeof(TAvailability).FullName
        };

        // When no image URI is given, no large image is set.
        if (largeImageUri != null)
        {
            SetLargeImage(pushButtonData, largeImageUri);
        }

        return pushButtonData;
    }

    private static void SetLargeImage(PushButtonData pushButtonData, string largeImageUri)
    {
        // A malformed URI string throws UriFormatException in the Uri constructor.
        pushButtonData.LargeImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(largeImageUri));
    }
}

/*
 * Classifies an opening as other, door or window, numbered 0 to 2 in that order.
 */
namespace Brameria.gbXML
{
    public enum CarpentryType
    {
        Other,
        Door,
        Window
    }
}

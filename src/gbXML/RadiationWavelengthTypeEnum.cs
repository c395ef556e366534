/*
 * Wavelength bands for radiation values: solar, IR and visible.
 */
namespace Brameria.gbXML
{
    public enum RadiationWavelengthTypeEnum
    {
        Solar,
        IR,
        Visible
    }
}

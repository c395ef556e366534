/*
 * Lists six roughness grades twice: RoughnessEnum numbers them from 0 and RoughnessValueEnum from
 * 1, so VeryRough is 0 in one and 1 in the other.
 */
namespace Brameria.gbXML;

public enum RoughnessEnum
{
    VeryRough,
    MediumRough,
    Rough,
    Smooth,
    MediumSmooth,
    VerySmooth
}

public enum RoughnessValueEnum
{
    VeryRough = 1,
    MediumRough = 2,
    Rough = 3,
    Smooth = 4,
    MediumSmooth = 5,
    VerySmooth = 6
}

/*
 * Opening kinds: fixed or operable windows and skylights, sliding or non-sliding doors, and air
 * openings.
 */
namespace Brameria.gbXML
{
    public enum OpeningTypeEnum
    {
        FixedWindow,
        OperableWindow,
        FixedSkylight,
        OperableSkylight,
        SlidingDoor,
        NonSlidingDoor,
        Air
    }
}

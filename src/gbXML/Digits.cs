/*
 * Three integer constants, LOW at 0, MEDIUM at 3 and HIGH at 6, shared as compile-time values.
 */
namespace Brameria.gbXML
{
    internal static class Digits
    {
        public const int LOW = 0;
        public const int MEDIUM = 3;
        public const int HIGH = 6;
    }
}

/*
 * Treats two doubles as equal when their difference is strictly under the tolerance.
 */
using System;

namespace Brameria
{
    internal static class DoubleExtensions
    {
        public static bool IsAlmostEqualTo(this double value, double other, double tolerance = 1e-10)
        {
            return Math.Abs(other - value) < tolerance;
        }
    }
}

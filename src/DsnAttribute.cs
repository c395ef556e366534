/*
 * Assembly-level attribute holding one string; the constructor throws ArgumentException when that
 * string is null, empty or whitespace.
 */
using System;

namespace Brameria;

[AttributeUsage(AttributeTargets.Assembly)]
internal class DsnAttribute : Attribute
{
    public string Dsn { get; }

    public DsnAttribute(string dsn)
    {
        if (string.IsNullOrWhiteSpace(dsn))
        {
            throw new ArgumentException("Value cannot be null or whitespace.", nameof(dsn));
        }

        Dsn = dsn;
    }
}

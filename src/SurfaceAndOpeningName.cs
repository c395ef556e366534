/*
 * Splits a dash-separated energy-analysis name into orientation, space numbers, exposure, surface
 * type, opening type and sequence numbers. Parse takes one of two routes. When the name has more
 * than eight parts, or a space name of the surface contains a dash, it rejoins parts until they
 * match the space names. Otherwise it picks a fixed layout by part count. The private factories
 * fill fields a layout lacks with empty strings and zeros, and IsSurface and IsOpening test the
 * parsed codes against fixed letter sets.
 */
using Brameria.Exceptions;
using Brameria.Wrappers.Revit;
using System;
using System.Linq;

namespace Brameria;
internal class SurfaceAndOpeningName
{
    public string Orientation { get; }

    public string SpaceNumber { get;}

    public string OtherSpaceNumber { get; }

    public string Exposure { get; }

    public string Type { get; }

    public string OpeningType { get; }

    public int SequenceNumber { get; }

    public int OpeningSequenceNumber { get; }

    /// <summary>
    /// An empty OpeningType is not in the set, so names without an opening part give false.
    /// </summary>
    public bool IsOpening
    {
        get { return openingTypes.Contains(OpeningType); }
    }

    public bool IsSurface
    {
        get { return types.Contains(Type); }
    }

    /// <summary>
    /// "W" appears in both sets, so the two flags depend on which field holds the letter, not on
    /// the letter alone.
    /// </summary>
    static readonly string[] types = { "W", "R", "C", "F", "S" };

    static readonly string[] openingTypes = { "W", "D", "O" };

    private SurfaceAndOpeningName(
        string orientation,
        string spaceNumber,
        string otherSpaceNumber,
        string exposure,
        string type,
        int sequenceNumber,
        string openingType,
        int openingSequenceNumber = 0)
    {
        Orientation = orientation;
        SpaceNumber = spaceNumber;
        OtherSpaceNumber = otherSpaceNumber;
        Exposure = exposure;
        Type = type;
        OpeningType = openingType;
        SequenceNumber = sequenceNumber;
        OpeningSequenceNumber = openingSequenceNumber;
    }

    /// <summary>
    /// The surface supplies the analytical space names used to rebuild space numbers that contain
    /// dashes. Sequence parts go through int.Parse, which throws FormatException on non-numeric
    /// text.
    /// </summary>
    public static SurfaceAndOpeningName Parse(string name, IEnergyAnalysisSurfaceWrapper energyAnalysisSurface)
    {
        if (string.IsNullOrWhiteSpace(name))
        {
            throw new ArgumentException("Value cannot be null or whitespace.", nameof(name));
        }

        var parts = name.Split('-');

        var orientation = parts[0];

        var spaceNumber = "";

        var otherSpaceNumber = "";
        var space = energyAnalysisSurface.GetAnalyticalSpace();
        var otherSpace = energyAnalysisSurface.GetAdjacentAnalyticalSpace();

        // A dash inside a space name would shift every later part, so positions cannot be fixed
        // here.
        if (parts.Length > 8 || space?.Name.Contains('-') == true || otherSpace?.Name.Contains('-') == true)
        {
            var i = 1;
            var sub ="";
            if (space != null)
            {
                // Example: "N-A-1-B-E-W-3" with space "A-1" and adjacent space "B". The loop tries
                // "A", then "A-1", and stops with i = 3; the next loop matches "B" at i = 4;
                // exposure, type and sequence number then read "E", "W" and 3. An unmatched name
                // consumes every remaining part, so its number and all later fields stay empty or
                // zero.
                while (i < parts.Length)
                {
                    if (sub == "")
                    {
                        sub = parts[i];
                    }
                    else
                    {
                        sub += "-"+parts[i];
                    }
                    i++;
                    if (space.Name == sub )
                    {
                        spaceNumber = space.Name;
                        break;
                    }
                }
            }
            // sub is reset but i continues where the first search stopped; with no analytical
            // space the search starts at parts[1].
            if (otherSpace != null)
            {
                sub = "";
                while (i < parts.Length)
                {
                    if (sub == "")
                    {
                        sub = parts[i];
                    }
                    else
                    {
                        sub += "-" + parts[i];
                    }
                    i++;
                    if (otherSpace.Name == sub)
                    {
                        otherSpaceNumber = otherSpace.Name;
                        break;
                    }
                }
            }
            // Each remaining field is optional and taken in order; missing trailing parts leave ""
            // or 0.
            var exposure = "";
            if (i < parts.Length)
            {
                exposure = parts[i];
                i++;
            }
            var type = "";
            if (i < parts.Length)
            {
                type = parts[i];
                i++;
            }
            int sequenceNumber = 0;
            if (i < parts.Length)
            {
                if (parts[i] == null)
                {
                    throw new NullMemberException("parts[i]");
                }
                sequenceNumber = int.Parse(parts[i]);
                i++;
            }
            var openingType = "";
            if (i < parts.Length)
            {
                openingType = parts[i];
                i++;
            }
            int openingSequenceNumber = 0;
            if (i < parts.Length)
            {
                openingSequenceNumber = int.Parse(parts[i]);
            }
            return new SurfaceAndOpeningName(orientation, spaceNumber, otherSpaceNumber, exposure, type, sequenceNumber, openingType, openingSequenceNumber);
        }

        switch (parts.Length)
        {
            // 8 parts hold space, adjacent space, exposure, type, sequence number, opening type
            // and opening sequence number, e.g. "N-1-2-E-W-3-D-1".
            case 8:
                {
                    if (parts[5] == null)
                    {
                        throw new NullMemberException("parts[5]");
                    }

                    var sequenceNumber = int.Parse(parts[5]);

                    if (parts[7] == null)
                    {
                        throw new NullMemberException("parts[7]");
                    }

                    var openingSequenceNumber = int.Parse(parts[7]);

                    return new SurfaceAndOpeningName(
                        orientation,
                        parts[1],
                        parts[2],
                        parts[3],
                        parts[4],
                        sequenceNumber,
                        parts[6],
                        openingSequenceNumber);
                }
            // 7 parts have no adjacent space; parts[Length - 2] is parts[5], the opening type.
            case 7:
                {
                    spaceNumber = parts[1];


                    if (parts[4] == null)
                    {
                        throw new NullMemberException("parts[4]");
                    }

                    var sequenceNumber = int.Parse(parts[4]);

                    if (parts[6] == null)
                    {
                        throw new NullMemberException("parts[6]");
                    }
                    var openingSequenceNumber = int.Parse(parts[6]);

                    string exposure = parts[2];
                    string type = parts[3];
                    string openingType = parts[parts.Length - 2];

                    return CreateOpeningName(
                        orientation,
                        spaceNumber,
                        exposure,
                        type,
                        sequenceNumber,
                        openingType,
                        openingSequenceNumber);
                }

            // The six-argument CreateSurfaceName takes parts[1] as SpaceNumber and parts[2] as
            // OtherSpaceNumber.
            case 6:
                {
                    var orientation2 = parts[1];

                    spaceNumber = parts[2];

                    var exposure = parts[3];

                    var type = parts[4];

                    if (parts[5] == null)
                    {
                        throw new NullMemberException("parts[5]");
                    }
                    var sequenceNumber = int.Parse(parts[5]);


                    return CreateSurfaceName(
                        orientation,
                        orientation2,
                        spaceNumber,
                        exposure,
                        type,
                        sequenceNumber);
                }
            // The five-argument overload takes parts[1] as SpaceNumber, parts[2] as Exposure and
            // parts[3] as Type.
            case 5:
                {
                    var orientation2 = parts[1];

                    spaceNumber = parts[2];

                    var exposure = parts[3];

                    if (parts[4] == null)
                    {
                        throw new NullMemberException("parts[4]");
                    }
                    var sequenceNumber = int.Parse(parts[4]);

                    return CreateSurfaceName(
                        orientation,
                        orientation2,
                        spaceNumber,
                        exposure,
                        sequenceNumber);
                }
            // parts[1] is not read; only the orientation and the number in parts[2] are kept.
            case 3:
                {
                    if (parts[2] == null)
                    {
                        throw new NullMemberException("parts[2]");
                    }

                    var sequenceNumber = int.Parse(parts[2]);
                    return CreateShadeName(orientation, sequenceNumber);
                }
            case 2:
                {
                    if (parts[1] == null)
                    {
                        throw new NullMemberException("parts[1]");
                    }

                    var sequenceNumber = int.Parse(parts[1]);
                    return CreateShadeName(orientation, sequenceNumber);
                }
            // Lengths above 8 took the route above and a non-blank name splits into at least one
            // part, so only 1 or 4 parts reach here.
            default:
                throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Opening names never carry an adjacent space.
    /// </summary>
    private static SurfaceAndOpeningName CreateOpeningName(
        string orientation,
        string spaceNumber,
        string exposure,
        string type,
        int sequenceNumber,
        string openingType,
        int openingSequenceNumber)
    {
        return new SurfaceAndOpeningName(orientation, spaceNumber, "", exposure, type, sequenceNumber, openingType, openingSequenceNumber);
    }

    private static SurfaceAndOpeningName CreateSurfaceName(
        string orientation,
        string spaceNumber,
        string otherSpaceNumber,
        string exposure,
        string type,
        int sequenceNumber)
    {
        // Empty opening fields make IsOpening false for every surface name.
        return new SurfaceAndOpeningName(orientation, spaceNumber, otherSpaceNumber, exposure, type, sequenceNumber, "", 0);
    }

    private static SurfaceAndOpeningName CreateSurfaceName(
        string orientation,
        string spaceNumber,
        string exposure,
        string type,
        int sequenceNumber)
    {
        return new SurfaceAndOpeningName(orientation, spaceNumber, "", exposure, type, sequenceNumber, "", 0);
    }

    private static SurfaceAndOpeningName CreateShadeName(string orientation, int sequenceNumber)
    {
        // With Type and OpeningType empty, both IsSurface and IsOpening are false.
        return new SurfaceAndOpeningName(orientation, "", "", "", "", sequenceNumber, "", 0);
    }
}

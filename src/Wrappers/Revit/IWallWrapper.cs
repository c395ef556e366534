/*
 * Wall with its type, width and orientation vector, plus access to its edited elevation profile.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IWallWrapper : IHostObjectWrapper, IElementWrapper
    {
        bool HasElevationProfile { get; }
        IWallTypeWrapper WallType { get; set; }
        double Width { get; }
        XYZ Orientation { get; }

        /// <summary>
        /// Check HasElevationProfile before reading the profile loops.
        /// </summary>
        IList<ICurveLoopWrapper> GetElevationProfile();
    }
}

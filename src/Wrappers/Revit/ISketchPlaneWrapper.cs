/*
 * Disposable sketch plane that exposes its geometric plane.
 */
using Autodesk.Revit.DB;
using System;

namespace Brameria.Wrappers.Revit
{
    public interface ISketchPlaneWrapper : IDisposable
    {
        Plane GetPlane();
    }
}

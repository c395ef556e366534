using System;

namespace Brameria;

/// <summary>
/// A DLLBIM.dll function that lets the user pick a Pleiades library item (carpentry).
/// </summary>
public delegate void LibraryFunction(string? input, out string output);

/// <summary>
/// A DLLBIM.dll function that lets the user pick a Pleiades composition, with its wall location line and its layers.
/// </summary>
public delegate void LibraryFunctionCompo(string? input, out string output, out int wallLocationLine, out int layerCount, out IntPtr layers, out IntPtr thicknesses);

/*
 * Declares stdcall entry points of DLLBIM.dll. Strings cross the boundary as BSTRs; the marshaller
 * converts each returned BSTR to a string and frees it.
 */
using System;
using System.Runtime.InteropServices;

namespace Brameria;

/// <summary>
/// The functions of Pleiades' DLLBIM.dll (Windows only), loaded by PleiadesUtils.
/// </summary>
internal static class Library
{
    private const string DLL_NAME = "DLLBIM.dll";

    [DllImport(DLL_NAME, CallingConvention = CallingConvention.StdCall)]
    public static extern void SetHandle(IntPtr handle);

    /// <summary>
    /// The input may be null; the selection comes back through output.
    /// </summary>
    [DllImport(DLL_NAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    public static extern void SelectCarpentry(
        [MarshalAs(UnmanagedType.BStr)] string? input,
        [MarshalAs(UnmanagedType.BStr)] out string output);

    /// <summary>
    /// The layers and thicknesses come back as unmanaged pointers sized by layerCount. The
    /// marshaller does not release them; the two Free functions below take pointers of these kinds.
    /// </summary>
    [DllImport(DLL_NAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    public static extern void SelectComposition(
        [MarshalAs(UnmanagedType.BStr)] string? input,
        [MarshalAs(UnmanagedType.BStr)] out string output,
        out int wallLocationLine,
        out int layerCount,
        out IntPtr layers,
        out IntPtr thicknesses);

    [DllImport(DLL_NAME, CallingConvention = CallingConvention.StdCall)]
    public static extern void FreeWideStringArray(IntPtr array, int count);

    [DllImport(DLL_NAME, CallingConvention = CallingConvention.StdCall)]
    public static extern void FreeDoubleArray(IntPtr array);
}

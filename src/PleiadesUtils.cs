/*
 * Finds the install directory from a per-user registry value, checks that the executable is there,
 * and on first use loads the native DLL from that directory and passes it the main window handle.
 * The DLL handle and a done flag live in static fields, so a successful load and handle transfer
 * happen once per process. A DllImport resolver then sends Library's imports of the DLL name to
 * the loaded handle.
 */
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.IO;
using Brameria.Exceptions;
using System.ComponentModel;

namespace Brameria;

public static class PleiadesUtils
{
    private const string BIM_DLL_NAME = "DLLBIM.dll";

    private static bool setHandleDone = false;

    private static IntPtr bimDllHandle = IntPtr.Zero;

    public static string GetExecutableDirectoryName()
    {
        // Returns null when the key or the value is absent.
        return (string)Registry.CurrentUser.OpenSubKey("Software\\Brameria Energies\\PleiadesComfie")?.GetValue("CheminPleiades");
    }

    public static bool IsInstalled()
    {
        var executableDirName = GetExecutableDirectoryName();

        if (executableDirName == null)
        {
            return false;
        }

        return File.Exists(Path.Combine(executableDirName, "PleiadesMod.exe"));
    }

    public static void ThrowIfNotInstalled()
    {
        if (!IsInstalled())
        {
            throw new UserErrorException("Cette commande n'est pas disponible car Pleiades n'est pas installé.")
            {
                Instructions = "Vous devez installer Pleiades BIM pour utiliser cette commande."
            };
        }
    }

    public static void SetDelphiApplicationHandle(
        IntPtr mainWindowHandle)
    {
        if (setHandleDone)
        {
            return;
        }

        if (IsInstalled())
        {
            try
            {
                LoadBIMDll();

                Library.SetHandle(mainWindowHandle);

                // Set only after both steps succeed, so a failed attempt is retried on the next
                // call.
                setHandleDone = true;
            }
            catch (Exception ex)
            {
                // The inner exception is reported first, then wrapped with instructions that
                // include its message.
                ErrorReportManager.CaptureException(ex);
                throw new UserErrorException("Une erreur s'est produite lors du chargement du complément Pleiades.", ex)
                {
                    Instructions = $"Vérifiez votre installation.\n\nDétail : {ex.Message}"
                };
            }
        }
        else
        {
            // Also raised when the registry value is missing, in which case the quoted directory
            // is empty.
            throw new UserErrorException($"Pleiades n'a pas été trouvé dans \"{GetExecutableDirectoryName()}\". Les fonctions nécessitant une interaction avec Pleiades ne vont pas fonctionner correctement.");
        }
    }

    private static void LoadBIMDll()
    {
        if (bimDllHandle != IntPtr.Zero)
        {
            return;
        }

        var executableDirName = GetExecutableDirectoryName();

        var fullPath = Path.Combine(executableDirName, BIM_DLL_NAME);

        var handle = NativeMethods.LoadLibraryEx(
            fullPath,
            IntPtr.Zero,
            8u);

        if (handle == IntPtr.Zero)
        {
            int err = Marshal.GetLastWin32Error();
            throw new DllNotFoundException($"Impossible de charger \"{fullPath}\" : {new Win32Exception(err).Message} (code {err}).");
        }

        // Stored before the resolver is registered, because ResolveDllImport returns this field;
        // the check above keeps registration to a single call.
        bimDllHandle = handle;

        // Acheminer les appels [DllImport("DLLBIM.dll")] de Library vers notre handle.
        NativeLibrary.SetDllImportResolver(typeof(Library).Assembly, ResolveDllImport);
    }

    private static IntPtr ResolveDllImport(string libraryName, System.Reflection.Assembly assembly, DllImportSearchPath? searchPath)
    {
        // Returning IntPtr.Zero for any other library name lets the runtime use its default
        // resolution.
        if (!string.Equals(libraryName, BIM_DLL_NAME, StringComparison.OrdinalIgnoreCase))
        {
            return IntPtr.Zero;
        }

        return bimDllHandle;
    }
}

/*
 * Shows a WPF window as a modal dialog owned by a native window handle, centred on that owner and
 * without a minimize button. ShowDialog sets the owner and hooks a one-shot SourceInitialized
 * handler that does the centring, then catches dispatcher exceptions only while the modal loop
 * runs.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Brameria.Exceptions;

namespace Brameria.Wpf
{
    public static class WindowExtensions
    {
        private const int GWL_STYLE = -16;
        private const int WS_MINIMIZEBOX = 0x20000;

        private static void SetOwnerAndCenter(this Window window, System.IntPtr ownerHandle)
        {
            if (null == window)
                throw new ArgumentNullException(nameof(window));
            if (ownerHandle == IntPtr.Zero)
                throw new ArgumentException("ownerHandle can not be zero.", nameof(ownerHandle));

            var helper = new WindowInteropHelper(window);
            helper.Owner = ownerHandle;

            // Centring needs the window's own handle and DPI transform, which exist only once the
            // source is initialized, so it waits for that event.
            window.SourceInitialized += Win_SourceInitialized;
        }

        private static void Win_SourceInitialized(object? sender, EventArgs? e)
        {
            if (sender is not Window window)
                return;

            var helper = new WindowInteropHelper(window);

            NativeMethods.GetWindowRect(helper.Owner, out var parentRectangle);

            var source = HwndSource.FromHwnd(helper.Handle);

            var compositionTarget = source?.CompositionTarget;
            if (compositionTarget == null) return;

            var transformFromDevice = compositionTarget.TransformFromDevice;

            // GetWindowRect reports device pixels; TransformFromDevice turns them into WPF units,
            // e.g. at 150% scaling a 1200-pixel-wide owner becomes 800 units.
            var parentSize =
                transformFromDevice.Transform(new Point(parentRectangle.Right - parentRectangle.Left,
                    parentRectangle.Bottom - parentRectangle.Top));
            var pTopLeft = transformFromDevice.Transform(new Point(parentRectangle.Left, parentRectangle.Top));

            var styleBeforeShow = NativeMethods.GetWindowLong(helper.Handle, GWL_STYLE);
            NativeMethods.SetWindowLong(helper.Handle, GWL_STYLE, styleBeforeShow & ~WS_MINIMIZEBOX);

            window.WindowStartupLocation = WindowStartupLocation.Manual;
            // Example: owner left 100 and width 800 units, dialog width 400, gives Left = 100 +
            // (800 - 400) / 2 = 300.
            window.Left = pTopLeft.X + (parentSize.X - window.Width) / 2;
            window.Top = pTopLeft.Y + (parentSize.Y - window.Height) / 2;

            // Unsubscribing makes the centring run once per ShowDialog call.
            window.SourceInitialized -= Win_SourceInitialized;
        }

        public static bool? ShowDialog(this Window window, IntPtr ownerHandle)
        {
            if (null == window)
                throw new ArgumentNullException(nameof(window));

            window.SetOwnerAndCenter(ownerHandle);

            window.Dispatcher.UnhandledException += Dispatcher_UnhandledException;

            try
            {
                return window.ShowDialog();
            }
            finally
            {
                // The finally removes the handler even when ShowDialog throws, so it never
                // outlives this dialog.
                window.Dispatcher.UnhandledException -= Dispatcher_UnhandledException;
            }
        }

        /// <summary>
        /// Marks every dispatcher exception as handled so the dialog keeps running: user errors get
        /// their own message, anything else goes to the error report manager.
        /// </summary>
        private static void Dispatcher_UnhandledException(object? _, DispatcherUnhandledExceptionEventArgs e)
        {
            if (e.Exception is UserErrorException user)
            {
                TaskDialogMessenger.Instance.ShowUserException(user);
                e.Handled = true;
                return;
            }

            ErrorReportManager.HandleUnexpectedException(TaskDialogMessenger.Instance, e.Exception);
            e.Handled = true;
        }
    }
}

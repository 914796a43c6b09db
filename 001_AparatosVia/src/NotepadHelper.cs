using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace AparatosVia
{
    /// <summary>
    /// Opens a new Notepad window and fills it with text through Win32 calls, so long listings can
    /// be shown without a custom viewer.
    /// </summary>
    class NotepadHelper
    {
        [DllImport("user32.dll")]
        static extern int SetWindowText(IntPtr hWnd, string text);
        [DllImport("user32.dll")]
        private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);
        [DllImport("User32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int uMsg, int wParam, string lParam);
        public static void ShowMessage(string message = null, string title = null)
        {
            var process = Process.Start(new ProcessStartInfo("notepad.exe"));

            // Process.Start can return null when no new process is started, so nothing is sent in
            // that case.
            if (process != null)
            {
                // Wait for Notepad's window to be created and gain focus
                process.WaitForInputIdle();

                // Set the window title and the text of the edit control
                if (!String.IsNullOrEmpty(title))
                    SetWindowText(process.MainWindowHandle, title);

                // Message 12 is WM_SETTEXT. FindWindowEx with a null window name takes the first
                // child window of class "Edit", which holds Notepad's text.
                if (!String.IsNullOrEmpty(message))
                    SendMessage(FindWindowEx(process.MainWindowHandle, new IntPtr(0), "Edit", null),
                                12, 0, message);

                // Releases the handle; Notepad stays open.
                process.Dispose();
            }
        }
    }
}

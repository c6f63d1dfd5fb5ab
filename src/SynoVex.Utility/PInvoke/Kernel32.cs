/*
 * Wraps the Win32 CreateHardLink call so that a failure throws instead of returning false.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SynoVex.Utility.PInvoke
{
    public static class Kernel32
    {
        public static void CreateHardLink(string hardLinkName, string srcFilename)
        {
            // The new link name comes first and the existing file second; the parameterless
            // Win32Exception reads the last error kept because of SetLastError.
            if (!CreateHardLink(hardLinkName, srcFilename, IntPtr.Zero))
                throw new Win32Exception();
        }

        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool CreateHardLink(string lpFileName, string lpExistingFileName,
            IntPtr lpSecurityAttributes);
    }
}

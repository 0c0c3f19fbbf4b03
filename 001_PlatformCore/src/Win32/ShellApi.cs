/*
 * Declarations from the Windows shell (shell32, shlwapi) used by the shell helpers in this folder.
 * Windows only: on other systems the calls throw DllNotFoundException.
 */
using System;
using System.Runtime.InteropServices;

namespace Platform.Core.Win32
{
    public static class ShellApi
    {
        #region Constants

        /// <summary>The item is a folder (IShellFolder.GetAttributesOf).</summary>
        public const uint SFGAO_FOLDER = 0x20000000;
        /// <summary>Enumerate folders.</summary>
        public const uint SHCONTF_FOLDERS = 0x0020;
        /// <summary>Enumerate items that are not folders.</summary>
        public const uint SHCONTF_NONFOLDERS = 0x0040;

        #endregion

        #region Types

        /// <summary>
        /// Display name forms for IShellFolder.GetDisplayNameOf.
        /// </summary>
        public enum SHGNO : uint
        {
            SHGDN_FORPARSING = 0x8000
        }

        /// <summary>
        /// A string returned by IShellFolder: a type tag followed by a pointer, an offset or a
        /// 260-character buffer; only StrRetToBSTR reads it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 272)]
        public struct STRRET
        {
            public uint uType;
            public IntPtr pOleStr;
        }

        #endregion

        #region Functions

        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern int StrRetToBSTR(ref STRRET pstr, IntPtr pidl, [MarshalAs(UnmanagedType.BStr)] out string pbstr);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern void SHAddToRecentDocs(uint uFlags, [MarshalAs(UnmanagedType.LPWStr)] string pv);

        [DllImport("shell32.dll")]
        public static extern void SHAddToRecentDocs(uint uFlags, IntPtr pv);

        #endregion
    }
}

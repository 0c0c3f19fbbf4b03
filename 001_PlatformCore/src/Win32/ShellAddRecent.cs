/*
 * Adds a path to the Windows shell's recent-documents list or clears that list through
 * SHAddToRecentDocs, and holds the interface IDs of several shell COM interfaces for interop code.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Platform.Core.Win32
{
    public class ShellGUIDs
    {

        public ShellGUIDs()
        {
        }

        public static Guid IID_IMalloc = new Guid("{00000002-0000-0000-C000-000000000046}");

        public static Guid IID_IShellFolder = new Guid("{000214E6-0000-0000-C000-000000000046}");

        public static Guid IID_IFolderFilterSite = new Guid("{C0A651F5-B48B-11d2-B5ED-006097C686F6}");

        public static Guid IID_IFolderFilter = new Guid("{9CC22886-DC8E-11d2-B1D0-00C04F8EEB3E}");
    }

    public class ShellAddRecent
    {
        public enum ShellAddRecentDocs
        {
	        SHARD_PIDL = 0x00000001,
	        SHARD_PATHA = 0x00000002,
	        SHARD_PATHW = 0x00000003
        }

		public static void AddToList(string path){
			// SHARD_PATHW tells the shell that the argument is a wide-character path string.
			ShellApi.SHAddToRecentDocs(
               (uint) ShellAddRecentDocs.SHARD_PATHW, path);
		}

		public static void ClearList(){
			// A null pointer clears the whole recent-documents list.
			ShellApi.SHAddToRecentDocs(
               (uint) ShellAddRecentDocs.SHARD_PIDL, IntPtr.Zero);
		}
	}
}

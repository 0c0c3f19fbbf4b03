using System;
using System.Runtime.InteropServices;
using Platform.Core.Win32;


namespace Platform.Core.Win32
{
    /// <summary>
    /// Filter to use in conjunction with the PFTB
    /// </summary>
    /// <example><code>
    /// browser = new PFTB();
    /// browser.RootFolder = PFTB.SpecialFolder.Desktop;
    /// browser.SubFolderFilter = filter;
    /// filter.ValidExtension = new string[] { "sln", "ugr" };
    /// </code></example>
    [ComVisible(true)]
    [Guid("3766C955-DA6F-4fbc-AD36-311E342EF180")]
    public class FilterByExtension : IFolderFilter
    {
        public string[] ValidExtension;
        public int ShouldShow(object psf, IntPtr pidlFolder, IntPtr pidlItem)
        {
            IShellFolder psf2 = (IShellFolder)psf;
            ShellApi.STRRET strret;
            psf2.GetDisplayNameOf(pidlItem, (uint)ShellApi.SHGNO.SHGDN_FORPARSING, out strret);

            string strResult;
            ShellApi.StrRetToBSTR(ref strret, IntPtr.Zero, out strResult);
            IntPtr[] theArray = new IntPtr[1];
            theArray[0] = pidlItem;
            uint isFolder = ShellApi.SFGAO_FOLDER;

            int hr = psf2.GetAttributesOf(1, theArray, ref isFolder);
            if ((int)(isFolder & ShellApi.SFGAO_FOLDER) == ShellApi.SFGAO_FOLDER)
                return (0); //Visible - folder

            //It's a file.  Make a final decision
            //based on the extension
            for (int i = 0; i < ValidExtension.Length; i++)
            {
                if (strResult.ToUpper().EndsWith("." + ValidExtension[i].ToUpper()))
                {
                    return (0); //Show the file
                }
            }

            return (1); //Ignore the file, wrong extension
        }

        public int GetEnumFlags(object psf, IntPtr pidlFolder, IntPtr phwnd, out uint pgrfFlags)
        {
            pgrfFlags = ShellApi.SHCONTF_FOLDERS | ShellApi.SHCONTF_NONFOLDERS;

            return (0);
        }
    }
}

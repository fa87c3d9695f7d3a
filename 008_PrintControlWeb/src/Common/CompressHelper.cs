/*
 * P/Invoke binding to ZipDir in ZLibHelp.dll: two strings in, int out.
 */
using System.Runtime.InteropServices;

namespace PrintControl.Web.Common
{
    public class CompressHelper
    {
        [DllImport("ZLibHelp.dll", EntryPoint = "ZipDir")]
        public static extern int  ZipDir( string lpszDirectory ,  string lpszSipPathName);
    }
}

/*
 * Reads and writes key values in a Windows INI file through the kernel32 profile-string functions.
 * Static calls take the file path each time, while an instance stores the path once in inipath and
 * uses it for its own read and for ExistINIFile.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace PrintControl.Common
{
    public class IniHelper
    {
        /// <summary>
        /// The constructor sets this path. The static methods ignore it. A path with no directory
        /// part is looked up by Windows in the Windows directory, not the current folder.
        /// </summary>
        public string inipath;
        
        //声明读写INI文件的API函数
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="iniPath">配置文件路径</param>
        public IniHelper(string iniPath)
        {
            inipath = iniPath;
        }

        /// <summary>
        /// 写入INI文件
        /// </summary>
        /// <param name="iniPath"></param>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void IniWriteValue(string iniPath, string section, string key, string value)
        {
            // The result of the write is discarded, so a failed write goes unreported to the
            // caller.
            WritePrivateProfileString(section, key, value, iniPath);
        }

        /// <summary>
        /// 读出INI文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string IniReadValue(string path, string section, string key)
        {
            try
            {
                StringBuilder temp = new StringBuilder(500);
                // A missing section or key yields the "" default, so callers get an empty string.
                // A value longer than 499 characters comes back cut to fit the 500-character
                // buffer.
                GetPrivateProfileString(section, key, "", temp, 500, path);
                return temp.ToString();
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 读取INI文件中指定的Key的值
        /// </summary>
        /// <param name="Section">字段(放在 [] 号内的名称)</param>
        /// <param name="Key">键</param>
        /// <returns>返回对应的值</returns>
        public string IniReadValue(string Section, string Key)
        {
            try
            {
                StringBuilder temp = new StringBuilder(500);
                // Reads exactly as the static overload does, but against inipath instead of a path
                // argument.
                GetPrivateProfileString(Section, Key, "", temp, 500, inipath);
                return temp.ToString();
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 判断配置文件是否已经存在
        /// </summary>
        /// <returns>true:存在</returns>
        public bool ExistINIFile()
        {
            // Also false when inipath is null or empty.
            return File.Exists(inipath);
        }
    }
}

using Microsoft.Win32;
using PrintControl.Common;

namespace PrintControl.Web.Common
{
    /// <summary>
    /// Reads what an MFP plug-in's installer left under HKEY_LOCAL_MACHINE, the keys
    /// WebUtility.IsToshibaMFP and IsSharpMFP probe.
    /// </summary>
    public static class RegConfigHelper
    {
        /// <summary>
        /// The registry path of a plug-in: 1 the Toshiba plug-in, 4 the Konica Minolta one.
        /// Any other number gives an empty path.
        /// </summary>
        public static string GetRegistyPath(int pluginType)
        {
            switch (pluginType)
            {
                case 1:
                    return @"SOFTWARE\VelmeLia_MFP_" + Constant.PluginToshiba;
                case 4:
                    return @"SOFTWARE\VelmeLia_MFP_" + Constant.PrinterModelKonicaMinolta.ToUpper();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A value under the key, as text; empty when the key or the value is absent (the
        /// plug-in is not installed).
        /// </summary>
        public static string GetRegistyValue(string path, string name)
        {
            if (string.IsNullOrEmpty(path))
                return string.Empty;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path, false))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? string.Empty : value.ToString();
            }
        }
    }
}

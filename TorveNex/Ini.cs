using System.Text;
using System.Runtime.InteropServices;

namespace TorveNex
{
    /// <summary>
    /// Thin wrappers over the Win32 profile functions; the GetIni/SetIni style helpers take (file,
    /// section, key), the reverse of the API order.
    /// </summary>
    public class Ini
    {
        #region 读写INI函数

        /// <summary>
        /// With Ansi, text is converted to the system code page, so characters outside it are lost
        /// on a write and read.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool WritePrivateProfileString(
          string lpAppName,   // 节点名称
          string lpKeyName,   // 键名
          string lpString,    // 值
          string lpFileName   // INI文件完整路径
          );

        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetPrivateProfileString(
          string lpAppName,       // 节点名称
          string lpKeyName,       // 键名
          string lpDefault,       // 默认值
          System.Text.StringBuilder lpReturnedString,     // 返回值
          int nSize,              // 缓冲区大小
          string lpFileName       // INI文件完整路径
          );

        #endregion

        #region INI操作

        /// <summary>
        /// A null key removes the whole section, and a null value removes the key.
        /// </summary>
        public static bool SetINISetting(string lpAppName, string lpKeyName, string lpString, string lpFileName)
        {
            return WritePrivateProfileString(lpAppName, lpKeyName, lpString, lpFileName);
        }
        public static int GetINISetting(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName)
        {
            return GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
        }
        public static string GetINISetting1(string ini, string group, string style)
        {
            string str = "";
            // nSize counts the terminating null, so a value longer than 254 characters comes back
            // cut off; a missing file, section or key gives "".
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(255);
            GetINISetting(group, style, "", stringBuilder, 255, ini);
            if (stringBuilder.ToString() != "")
            {
                str = stringBuilder.ToString();
            }
            return str;
        }
        public static bool SetINISetting1(string ini, string group, string style, string str)
        {
            return SetINISetting(group, style, str, ini);
        }
        public static string GetIni(string ini, string group, string style)
        {
            string str = "";
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(255);
            GetINISetting(group, style, "", stringBuilder, 255, ini);
            if (stringBuilder.ToString() != "")
            {
                str = stringBuilder.ToString();
            }
            return str;
        }
        public static bool SetIni(string ini, string group, string style, string str)
        {
            return SetINISetting(group, style, str, ini);
        }
        #endregion
    }
}

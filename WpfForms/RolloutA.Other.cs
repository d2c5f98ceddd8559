/*
 * Reads and writes ini-style settings in two ways: through the kernel32 profile functions and
 * through a text parser over the whole file. It also adds static helpers for the WPF visual tree
 * and for turning loose values into brushes and booleans. The text path loads the file with
 * Encoding.Default, splits it on _.ReNewLine with empty entries dropped, and scans from the exact
 * "[group]" line to the next line starting with "[". GetIni and GetIniA feed GetIniB, and SetIni
 * repeats that scan before saving every line back. A "name[]=a,b,c" line is a list whose first
 * element is the one read and replaced.
 */
using ManagedServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Runtime.InteropServices;

namespace WpfForms
{
    public partial class RolloutA
    {
        /// <summary>
        /// ini 块
        /// </summary>
        public class Ini
        {

            [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
            public static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

            [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
            public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);

            // 写入ini
            public static bool SetINISetting(string lpAppName, string lpKeyName, string lpString, string lpFileName)
            {
                // WritePrivateProfileString creates a missing file, section or key, unlike SetIni,
                // which returns false for a missing file or group.
                return WritePrivateProfileString(lpAppName, lpKeyName, lpString, lpFileName);
            }

            // 读取ini
            public static int GetINISetting(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName)
            {
                return GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
            }

            // 获取 ini
            public static string GetINISetting1(string ini, string group, string style)
            {
                // 设置一条数据
                StringBuilder buf = new StringBuilder(50000);
                // A missing file, section or key leaves the default "" in the buffer, so the
                // method returns null just as it does for an empty value; longer values are cut to
                // 49,999 characters.
                GetINISetting(group, style, "", buf, 50000, ini);

                // 返回空文件
                if (buf.ToString() == "") return null;
                return buf.ToString();
            }

            // 修改 ini
            public static bool SetINISetting1(string ini, string group, string style, string str)
            {
                // 开始格式化
                return SetINISetting(group, style, str, ini);
            }

            // 获取 ini
            public static string GetIni(string ini, string group, string style)
            {
                return GetIniA(ini, group, style);
            }

            // 获取 ini
            public static string GetIniA(string ini, string group, string style)
            {
                // 读取数据
                string _str = File.Exists(ini) ? File.ReadAllText(ini, Encoding.Default) : null;
                if (_str == null) return null;

                // 转化分组成集合
                List<string> lines = _str.Split(new string[] { _.ReNewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();
                // GetIni and GetIniA both end here, so reads follow GetIniB's rules (exact header
                // line, list keys), not the profile API's; a missing file gives null.
                return GetIniB(lines, group, style);
            }

            // 修改 ini
            public static bool SetIni(string ini, string group, string style, object str)
            {
                // 读取数据
                string _str = File.Exists(ini) ? File.ReadAllText(ini, Encoding.Default) : null;
                if (_str == null) return false;

                // 转化分组成集合
                var lines = _str.Split(new string[] { _.ReNewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();
                // The header must equal the whole line, so "[Fold] " with a trailing space or
                // other casing is not found; only the first such header is searched.
                if (!lines.Contains("[" + group + "]")) return false;
                var g = lines.IndexOf("[" + group + "]");

                // 修改值
                string[] values = null;
                // v is the index of the line to overwrite, -1 until found. vn stays 0 for a plain
                // "key=value" line and becomes 1 once a "key[]=" list line is met; after that the
                // next line, if any, ends the scan with v back on the list line.
                int v = -1;
                int vn = 0;
                for (int i = g; i < lines.Count; i++)
                {
                    // 过滤无用的行
                    var line = lines[i];

                    // 进入下一个分组
                    if (i != g && line.StartsWith("[")) break;

                    // 结束符号
                    if (line.IndexOf("=") < 0 && vn != 0) break;

                    // 进入参数区域
                    string key = line.Split('=')[0];
                    // Text after the first '=' is rejoined without separators, so "a=b=c" gives
                    // key "a" and value "bc".
                    string val = string.Join("", line.Split('=').Skip(1));
                    if (key == style) { v = i; break; }
                    if (key == style + "[]") { v = i; values = val.Split(','); vn = 1; continue; }
                    if (vn == 1) if (values != null) { v = i - 1; break; } else values = val.Split(',').ToArray();

                    // 无缝衔接
                    if (vn == 2)
                    {
                        // 被全部读取完毕
                        values = values.DelIndex(values.Length - 1).Concat(val.Split(';')).ToArray();
                        if (line.EndsWith(";")) { v = i; break; }
                        continue;
                    }
                    if (values != null && values.Length > 0 && val.EndsWith(";")) { vn = 2; continue; }
                    if (values != null && values.Length > 0 && val.EndsWith(",")) vn = 3;
                }

                // 写入值
                if (vn == 0)
                {
                    // Example: SetIni(path, "Fold", "A", true) replaces an existing "A=..." line,
                    // or else inserts "A=True" straight under "[Fold]".
                    if (v != -1) lines[v] = style + "=" + str;
                    else lines.Insert(g + 1, style + "=" + str);
                }
                else if (v != -1)
                {
                    // In the list form the key line keeps its other values: str becomes the first.
                    vn = vn == 3 ? v + 1 : v;
                    // The list line is rebuilt with str as its first element: "K[]=a,b,c" with str
                    // "z" becomes "K[]=z,b,c".
                    lines[vn] = style + "[]=";
                    values[0] = str.ToString();
                    lines[vn] += string.Join(",", values);
                }

                // 保存数据
                string sav = lines.Aggregate((a, b) => a + _.ReNewLine + b);
                File.WriteAllText(ini, sav, Encoding.Default);
                return true;
            }

            // 获取 ini
            public static string GetIniB(List<string> lines, string group, string style)
            {
                // 转化分组成集合
                if (!lines.Contains("[" + group + "]")) return null;
                var g = lines.IndexOf("[" + group + "]");

                // 读取值
                string[] values = null;
                int vn = 0;
                for (int i = g; i < lines.Count; i++)
                {
                    // 过滤无用的行
                    var line = lines[i];

                    // 进入下一个分组
                    if (i != g && line.StartsWith("[")) break;

                    // 结束符号
                    if (line.IndexOf("=") < 0 && vn != 0) break;

                    // 进入参数区域
                    string key = line.Split('=')[0];
                    string val = string.Join("", line.Split('=').Skip(1));
                    // For "K[]=x,y" the next statement returns "x" while still on this same line;
                    // "K[]=" returns an empty string.
                    if (key == style + "[]") { values = val.Split(','); vn = 1; }
                    // In the list form the value is the first of the list, the one SetIni writes.
                    if (vn == 1) if (values != null) try { return values[0]; } catch (Exception es) { Ex.Add(es); return null; } else values = val.Split(',');

                    // 无缝衔接
                    if (vn == 2)
                    {
                        // 被全部读取完毕
                        values = values.DelIndex(values.Length - 1).Concat(val.Split(';')).ToArray();
                        if (line.EndsWith(";")) return values[0];
                        continue;
                    }
                    if (vn == 1 && val.EndsWith(";")) { vn = 2; }
                    // A plain key returns its text after the first '=', with later '=' removed;
                    // null comes back when no key matches before the next header.
                    if (key == style) return val;
                }
                return null;
            }

        }


        /// <summary>
        /// 控件操作
        /// </summary>
        #region 控件操作
        // 获取子控件 泛型
        public static List<T> GetChildObjects<T>(DependencyObject obj, String name) where T : FrameworkElement
        {
            // Depth-first walk below obj, with obj itself excluded: each child is tested and then
            // its subtree, so parents precede descendants and nested matches are all kept. A null
            // or empty name matches every T.
            DependencyObject child = null;
            List<T> childList = new List<T>();
            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                if (child is T && (((T)child).Name == name | string.IsNullOrEmpty(name)))
                    childList.Add((T)child);
                childList.AddRange(GetChildObjects<T>(child, name));
            }
            return childList;
        }

        // 父控件获取
        public static T GetParentObject<T>(DependencyObject obj, String name) where T : FrameworkElement
        {
            // Starts at obj's parent, so obj itself is never returned; the result is null when no
            // ancestor matches or obj has no visual parent.
            DependencyObject parent = VisualTreeHelper.GetParent(obj);
            while (parent != null)
            {
                if (parent is T && (((T)parent).Name == name | string.IsNullOrEmpty(name)))
                {
                    return (T)parent;
                }
                parent = VisualTreeHelper.GetParent(parent);
            }
            return null;
        }
        #endregion



        /// <summary>
        /// 杂项
        /// </summary>
        #region 杂项
        //标题底器Name
        public WrapPanel TitleChild
        {
            // Null before the template is applied, or when its "Name" part is missing or is not a
            // WrapPanel.
            get { return GetTemplateChild("Name") as WrapPanel; }
        }
        /// <summary>
        /// 字符转颜色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static SolidColorBrush ImageColor(object color)
        {
            // A brush comes back as the same instance.
            if (color is SolidColorBrush) return (SolidColorBrush)color;
            if (color is Color) return new SolidColorBrush((Color)color);
            // Other values go through ToString and ColorConverter, so hex strings like the
            // property defaults work; unparsable text throws, as does a null argument.
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(color.ToString()));
        }

        /// <summary>
        /// bool 字符转换
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool ConvertToBool(object str)
        {
            bool result;
            // True only for text bool.TryParse reads as true: "True" and "true" give true, while
            // null, "1" and "yes" give false.
            return str != null && bool.TryParse(str.ToString(), out result) && result;
        }
        #endregion
    }
}

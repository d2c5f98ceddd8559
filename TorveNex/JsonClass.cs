using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace TorveNex
{
    /// <summary>
    /// Calls Newtonsoft.Json through reflection on a DLL found at run time. If the DLL is missing,
    /// JsonConvertType is null and every call returns its failure value.
    /// </summary>
    public class JsonClass
    {
        static JsonClass()
        {
            appPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath) + "\\";
            JsonConvertType = GetType(appPath + "Newtonsoft.Json.dll", "JsonConvert");
        }
       /// <summary>
       /// The values must match Newtonsoft.Json.Formatting by number (None 0, Indented 1), because
       /// the conversion below is numeric.
       /// </summary>
       public enum Formatting
        {
            None,
            Indented
        }
         
        public static Type JsonConvertType { get; set; }

        private static string appPath;

        #region 调用
     
        public static void Load(string AppPath)
        {
            // AppPath must end with a separator: "C:\app" would look for
            // "C:\appNewtonsoft.Json.dll".
            JsonConvertType =GetType(AppPath + "Newtonsoft.Json.dll", "JsonConvert");
        }
        public static void LoadDll(string Newtonsoft_Json_dll)
        {
            JsonConvertType = GetType(Newtonsoft_Json_dll, "JsonConvert");
        }

        #endregion
        
        #region GetType
        /// <summary>
        /// 从Dll文件获取类型
        /// </summary>
        /// <param name="dllname">Dll文件路径</param>
        /// <param name="classname">类型名</param>
        /// <returns></returns>
        public static Type GetType(string dllname, string classname)
        {
            if (!File.Exists(dllname))
            {
                return null;
            }

            // Loading from bytes leaves the file unlocked, but each call loads another copy of the
            // assembly.
            byte[] dllBytes = File.ReadAllBytes(dllname);
            Assembly assembly = Assembly.Load(dllBytes);

            if (assembly == null)
            {
                return null;
            }

            Type[] types = assembly.GetExportedTypes();
            // Only the simple name is matched, in any namespace, and the first exported match
            // wins.
            IEnumerable<Type> enumerable = from type in types where type.Name == classname select type;
            if ((enumerable.Count() > 0))
            {
                return enumerable.ElementAt(0);

            }
            else
            {
                return null;
            }

        }
        #endregion


        public static string SerializeObject(Object value)
        {
            try
            {
                // SerializeObject has several overloads, so one is picked by its exact signature
                // text; if the loaded version lacks it, First throws and "" is returned.
                var rs = JsonConvertType.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Where(m => m.ToString() == "System.String SerializeObject(System.Object)");
                return (string)rs.First().Invoke(null, new object[] { value });
            }
            catch (Exception)
            {
                return "";//序列化失败
            }
        }
        public static string SerializeObject(Object value, Formatting formatting)
        {
            try
            {
                var rs = JsonConvertType.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Where(m => m.ToString() == "System.String SerializeObject(System.Object, Newtonsoft.Json.Formatting)");
                return (string)rs.First().Invoke(null, new object[] { value, Enum.ToObject(rs.First().GetParameters()[1].ParameterType, formatting) });
            }
            catch (Exception)
            {
                return "";//序列化失败
            }
        }
        /// <summary>
        /// 将JSON转换为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T DeserializeObject<T>(string json)
        {
            try
            {
                var rs = JsonConvertType.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                    .Where(m => m.ToString() == "T DeserializeObject[T](System.String)");
                var mm = rs.First().MakeGenericMethod(typeof(T));
                return (T)mm.Invoke(null, new object[] { json });
            }
            catch (Exception)
            {
                // default(T) is null for reference types and 0 for int, so a failure can't be told
                // apart from JSON that parses to that value.
                return default(T);// 反序列化失败
            }
        }

        /// <summary>
        /// 将JSON转换为对象
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object DeserializeObject(string value,Type type)
        {
            try
            {
                var rs = JsonConvertType.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                    .Where(m => m.ToString() == "System.Object DeserializeObject(System.String, System.Type)");
                return rs.First().Invoke(null, new object[] { value, type });
            }
            catch (Exception)
            {
                return null;// 反序列化失败
            }
        }

}
}

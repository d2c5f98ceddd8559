using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace ManagedServices
{
    public static class _
    {
        // 换行符: the INI files here are Windows text
        public static string ReNewLine = "\r\n";
    }

    /// <summary>
    /// 异常记录: exceptions that were caught and kept.
    /// </summary>
    public static class Ex
    {
        public static List<Exception> List = new List<Exception>();

        public static void Add(Exception ex)
        {
            List.Add(ex);
        }
    }

    public enum DispatcherPriority
    {
        Parallel = System.Windows.Threading.DispatcherPriority.Normal
    }

    public static class Extensions
    {
        // 为真时执行 (on the calling thread)
        public static void Bav(this bool value, Action action)
        {
            if (value) action();
        }

        // 删除下标: the array without that index
        public static T[] DelIndex<T>(this T[] array, int index)
        {
            return array.Where((v, i) => i != index).ToArray();
        }

        // 异步执行
        public static DispatcherOperation RunAsync(this Dispatcher dispatcher, DispatcherPriority priority, Action action)
        {
            return dispatcher.BeginInvoke(action, (System.Windows.Threading.DispatcherPriority)priority);
        }
    }
}

using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Threading;

namespace WpfForms
{
    public static class Helper
    {
        /// <summary>
        /// Runs the action on the UI thread: the application's when there is one, else the calling
        /// thread's (a control hosted by another program). On that thread it runs at once.
        /// </summary>
        public static void InHelper(Action action)
        {
            (Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher).Invoke(action);
        }

        /// <summary>
        /// The page number a box shows: its digits only, so "第12页" gives "12".
        /// </summary>
        public static string RegexDisplayNum(this string text)
        {
            return Regex.Replace(text ?? "", @"\D", "");
        }
    }

    public static class Ass
    {
        // 置顶
        public static bool TopMost;
    }
}

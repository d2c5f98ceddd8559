using System.Runtime.InteropServices;

namespace TorveNex
{
    public class KeyboardEvent
    {
        #region Send F10 Key
        [DllImport("User32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);//键盘事件
        public static void F10()
        {
            const int KEYEVENTF_KEYUP = 0x2;

            keybd_event(121, 0, 0, 0);
            keybd_event(121, 0, KEYEVENTF_KEYUP, 0);
        }
        #endregion
    }
}

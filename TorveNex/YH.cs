namespace TorveNex
{
    public class YH
    {
        // 启动参数: the arguments the program was started with
        public static string[] Args = new string[] { };
    }
}

using System;
using System.Linq;
using System.Text;
using System.Windows.Media.Imaging;
using System.IO;
using System.Security.Cryptography;

namespace TorveNex
{
    public class jiajiemi
    {
        #region 加解密函数
        /// <summary>
        /// DES with the key also used as the IV, both being the UTF-16 bytes of mima. DES takes 8
        /// bytes, so mima must be exactly 4 characters ("KEY0" gives 8); any other length throws
        /// and "" is returned.
        /// </summary>
        public static string JiaString(string str, string mima = "KEY0")//加密
        {
            try
            {
                DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                byte[] key = System.Text.Encoding.Unicode.GetBytes(mima);
                // UTF-16 here must match the decoding in JieString.
                byte[] data = System.Text.Encoding.Unicode.GetBytes(str);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms,
                 cryptoProvider.CreateEncryptor(key, key), CryptoStreamMode.Write);
                cs.Write(data, 0, data.Length);
                // Writes the final padded block; without it the last block would be missing from
                // ms.
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                return "";
            }
        }
        public static string JieString(string str, string mima = "KEY0")//解密
        {
            try
            {
                DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                byte[] key = System.Text.Encoding.Unicode.GetBytes(mima);
                // Bad Base64, a wrong key or bad padding all give "".
                byte[] data = Convert.FromBase64String(str);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms,
                 cryptoProvider.CreateDecryptor(key, key), CryptoStreamMode.Write);
                cs.Write(data, 0, data.Length);
                cs.FlushFinalBlock();
                return System.Text.Encoding.Unicode.GetString(ms.ToArray());
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region 文件
        /// <summary>
        /// Only the first and last bytes change, each lowered by 1 with wraparound (0 becomes 255),
        /// and JieFile raises them again. A one-byte file changes by 2 either way and still
        /// round-trips. An empty file throws, since it has no byte 0.
        /// </summary>
        public static byte[] JiaFile(string In, string Out)//加密
        {
            FileInfo FI = new FileInfo(In);
            FileStream FS = FI.OpenRead();
            byte[] buffer = new byte[FS.Length];
            FS.Read(buffer, 0, Convert.ToInt32(FS.Length));
            FS.Close();

            buffer[0] = unchecked((byte)(buffer[0] - 1));
            buffer[buffer.Length - 1] = unchecked((byte)(buffer[buffer.Length - 1] - 1));

            // Out is overwritten; the second argument is a buffer size, not a file length.
            FileStream FSS = System.IO.File.Create(Out, buffer.Length);
            FSS.Write(buffer, 0, buffer.Length);
            FSS.Close();

            return buffer;

        }
        public static byte[] JieFile(string In, string Out)//解密
        {
            FileInfo FI = new FileInfo(In);
            FileStream FS = FI.OpenRead();
            byte[] buffer = new byte[FS.Length];
            FS.Read(buffer, 0, Convert.ToInt32(FS.Length));
            FS.Close();

            buffer[0] = unchecked((byte)(buffer[0] + 1));
            buffer[buffer.Length - 1] = unchecked((byte)(buffer[buffer.Length - 1] + 1));

            FileStream FSS = System.IO.File.Create(Out, buffer.Length);
            FSS.Write(buffer, 0, buffer.Length);
            FSS.Close();

            return buffer;
        }


        /// <summary>
        /// Reverses JiaFile in memory without writing a file; any failure gives null.
        /// </summary>
        public static BitmapImage JieFileToBitmapImage(string In, BitmapImage Out)
        {
            BitmapImage image = new BitmapImage();
            try
            {
                FileInfo FI = new FileInfo(In);
                FileStream FS = FI.OpenRead();
                byte[] buffer = new byte[FS.Length];
                FS.Read(buffer, 0, Convert.ToInt32(FS.Length));
                FS.Close();

                buffer[0] = unchecked((byte)(buffer[0] + 1));
                buffer[buffer.Length - 1] = unchecked((byte)(buffer[buffer.Length - 1] + 1));


                MemoryStream st = new MemoryStream(buffer);
                st.Seek(0, SeekOrigin.Begin);
                image.BeginInit();
                image.StreamSource = st;
                image.EndInit();
            }
            catch
            {
                return null;
            }
            return image;
        }
        public static BitmapImage FileToBitmapImage(string In, BitmapImage Out)
        {
            BitmapImage image = new BitmapImage();
            try
            {
                FileInfo FI = new FileInfo(In);
                FileStream FS = FI.OpenRead();
                byte[] buffer = new byte[FS.Length];
                FS.Read(buffer, 0, Convert.ToInt32(FS.Length));
                FS.Close();
                MemoryStream st = new MemoryStream(buffer);
                st.Seek(0, SeekOrigin.Begin);
                image.BeginInit();
                image.StreamSource = st;
                image.EndInit();
            }
            catch
            {
                // A file that can't be read or decoded as an image is deleted before null is
                // returned.
                try
                {
                    System.IO.File.Delete(In);
                }
                catch
                {

                }
                return null;
            }
            return image;
        }
        #endregion

    }
}

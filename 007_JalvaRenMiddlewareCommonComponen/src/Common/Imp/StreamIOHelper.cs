/*
 * Turns streams into byte arrays and image bytes into frozen WPF bitmaps. The bitmap is decoded
 * completely before its backing stream is disposed, so the result no longer depends on that
 * stream.
 */
using System.IO;
using System.Windows.Media.Imaging;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 流读写
    /// </summary>
    public static class StreamIOHelper
    {
        /// <summary>
        /// 读出stream从当前位置到结尾的全部字节；isClose为true时读完关闭流
        /// </summary>
        public static byte[] ReadStreamBytes(Stream stream, bool isClose)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    stream.CopyTo(ms);
                    return ms.ToArray();
                }
            }
            finally
            {
                // This runs in finally, so the stream is closed when requested even if the copy
                // throws.
                if (isClose)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// 图片字节转为WPF图片；空数据返回null
        /// </summary>
        public static BitmapImage ByteArrayToBitmapimage(this byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }
            BitmapImage image = new BitmapImage();
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                image.BeginInit();
                // OnLoad makes EndInit read all the pixels at once. Without it the image would
                // still need ms after the using block has disposed it.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = ms;
                image.EndInit();
            }
            // Freezing makes the image read-only, so it can be used on threads other than the one
            // that created it.
            image.Freeze();
            return image;
        }
    }
}

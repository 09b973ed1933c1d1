using System;
using System.Drawing;
using System.IO;

namespace Selrolio.Lib.Helper
{
    public static class ConvertHelper
    {
        /// <summary>
        /// 转换类型，null 或转换失败时返回默认值
        /// </summary>
        public static T To<T>(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return default(T);
            }
            if (value is T t)
            {
                return t;
            }
            try
            {
                var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)Convert.ChangeType(value, type);
            }
            catch
            {
                return default(T);
            }
        }

        public static Image ByteArrayToImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }
            using (var ms = new MemoryStream(bytes))
            {
                // Bitmap 复制一份，流关闭后图片仍可用
                return new Bitmap(Image.FromStream(ms));
            }
        }
    }
}

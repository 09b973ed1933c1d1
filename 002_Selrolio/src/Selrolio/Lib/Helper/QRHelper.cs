using System.Drawing;
using ZXing;
using ZXing.Common;

namespace Selrolio.Lib.Helper
{
    public static class QRHelper
    {
        /// <summary>
        /// 生成条码图片，format 为 ZXing 的 BarcodeFormat 名称，如 "QR_CODE"
        /// </summary>
        public static Bitmap GetBarcode(string format, string content, int width, int height)
        {
            var writer = new BarcodeWriter
            {
                Format = (BarcodeFormat)System.Enum.Parse(typeof(BarcodeFormat), format),
                Options = new EncodingOptions { Width = width, Height = height, Margin = 1 },
            };
            writer.Options.Hints[EncodeHintType.CHARACTER_SET] = "UTF-8";
            using (var src = writer.Write(content))
            {
                // 转为 32 位图片，各平台的控件都能直接显示
                var bmp = new Bitmap(src.Width, src.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (var g = Graphics.FromImage(bmp))
                {
                    g.DrawImage(src, 0, 0, src.Width, src.Height);
                }
                return bmp;
            }
        }
    }
}

/*
 * Renders text as a QR code bitmap with ZXing, saves it in an Img folder under the current working
 * directory and returns the saved file's path.
 */
using System;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using System.Drawing;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    public class BarCodeHelper
    {
        public static string CreateQuickMark(string Contents, string fileName, int width = 500, int height = 500)
        {
            // Only an exactly empty string returns early, with "" and no file; whitespace is still
            // encoded.
            if (Contents == string.Empty)
            {
                return "";
            }
            ZXing.Common.EncodingOptions options = null;
            ZXing.QrCode.QrCodeEncodingOptions options2 = new ZXing.QrCode.QrCodeEncodingOptions
            {
                DisableECI = true,
                CharacterSet = "UTF-8",   //设置内容编码
                Width = width,                 //设置二维码的宽度
                Height = height,               //设置二维码的高度
            };
            options = options2;
            //生成二维码
            ZXing.BarcodeWriter writer = new ZXing.BarcodeWriter();
            writer.Format = ZXing.BarcodeFormat.QR_CODE;   //设置生成格式为二维条码
            writer.Options = options;
            Bitmap map = writer.Write(Contents);
            //保存为临时文件
            string tempPath = System.Environment.CurrentDirectory + "\\Img";
            if (!System.IO.Directory.Exists(tempPath))
            {
                System.IO.Directory.CreateDirectory(tempPath);
            }
            // The name always gets a .JPG suffix, so fileName "order1" becomes
            // <cwd>\Img\order1.JPG; the working directory can differ from the executable's folder.
            string tempFileName = tempPath + "\\" + fileName + ".JPG";
            map.Save(tempFileName);
            return tempFileName;
        }
    }
}

/*
 * Renders a text value as a QR_CODE, CODE_39, CODE_128 or ITF barcode with ZXing.Net and returns
 * it in one of three forms: the Bitmap itself, JPEG bytes, or those JPEG bytes as Base64 text. All
 * three public methods use the same format dispatch and the same size defaults, where width falls
 * back to 500 pixels and height to 500 for QR codes and 150 for the linear codes. QR and ITF
 * images are drawn by a BarcodeWriter configured with encoding options. CODE_39 and CODE_128 are
 * first encoded to a BitMatrix by MultiFormatWriter and then rasterised by a fresh BarcodeWriter.
 */
using System;
using System.Drawing;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using ZXing;
using ZXing.Common;
using System.IO;
using System.Drawing.Imaging;
namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    public class BarcodeUtil
    {

        /// <summary>
        /// Returns the rendered Bitmap without further encoding; format is compared
        /// case-sensitively, so any string other than the four exact names leaves bitmap null and
        /// null is returned.
        /// </summary>
        public static Bitmap GetBarcode2(string format, string value, int? width, int? height)
        {
            BarcodeWriter writer = null;
            Bitmap bitmap = null;
            writer = new BarcodeWriter { };
            if (format == "QR_CODE")
            {

                // DisableECI keeps an ECI charset marker out of the symbol, and CharacterSet UTF-8
                // lets non-ASCII text be encoded; a null width and height give a 500 by 500
                // square.
                EncodingOptions options = new QrCodeEncodingOptions
                {
                    DisableECI = true,
                    CharacterSet = "UTF-8",
                    Width = width == null ? 500 : Convert.ToInt32(width),
                    Height = height == null ? 500 : Convert.ToInt32(height)
                };
                writer.Options = options;
                writer.Format = BarcodeFormat.QR_CODE;
                bitmap = writer.Write(value);
            }
            else if (format == "CODE_39")
            {
                writer.Format = BarcodeFormat.CODE_39;
                // The null hints argument leaves the encoder at its library defaults; for example,
                // width null and height 80 encodes at 500 by 80.
                BitMatrix bitMatrix = new MultiFormatWriter().encode(value, BarcodeFormat.CODE_39, width == null ? 500 : Convert.ToInt32(width), height == null ? 150 : Convert.ToInt32(height), null);

                bitmap = new BarcodeWriter().Write(bitMatrix);
            }
            else if (format == "CODE_128")
            {
                writer.Format = BarcodeFormat.CODE_128;
                BitMatrix bitMatrix = new MultiFormatWriter().encode(value, BarcodeFormat.CODE_128, width == null ? 500 : Convert.ToInt32(width), height == null ? 150 : Convert.ToInt32(height), null);

                bitmap = new BarcodeWriter().Write(bitMatrix);
            }

            else if (format == "ITF")
            {
                // ITF goes through the same options-and-Write path as QR, but its default height
                // is 150 rather than 500.
                EncodingOptions options = new QrCodeEncodingOptions
                {
                    DisableECI = true,
                    CharacterSet = "UTF-8",
                    Width = width == null ? 500 : Convert.ToInt32(width),
                    Height = height == null ? 150 : Convert.ToInt32(height)
                };
                writer.Options = options;
                writer.Format = BarcodeFormat.ITF;
                bitmap = writer.Write(value);
            }


            return bitmap;
        }


        /// <summary>
        /// Produces the same image as GetBarcode2 and returns it as the Base64 text of a JPEG, so
        /// it can travel in text fields such as JSON.
        /// </summary>
        public static string GetBarcode(string format, string value, int? width, int? height)
        {
            BarcodeWriter writer = null;
            Bitmap bitmap = null;
            string base64 = string.Empty;
            writer = new BarcodeWriter { };
            if (format == "QR_CODE")
            {

                EncodingOptions options = new QrCodeEncodingOptions
                {
                    DisableECI = true,
                    CharacterSet = "UTF-8",
                    Width = width == null ? 500 : Convert.ToInt32(width),
                    Height = height == null ? 500 : Convert.ToInt32(height)
                };
                writer.Options = options;
                writer.Format = BarcodeFormat.QR_CODE;
                bitmap = writer.Write(value);
            }
            else if (format == "CODE_39")
            {
                writer.Format = BarcodeFormat.CODE_39;
                BitMatrix bitMatrix = new MultiFormatWriter().encode(value, BarcodeFormat.CODE_39, width == null ? 500 : Convert.ToInt32(width), height == null ? 150 : Convert.ToInt32(height), null);

                bitmap = new BarcodeWriter().Write(bitMatrix);
            }
            else if (format == "CODE_128")
            {
                writer.Format = BarcodeFormat.CODE_128;
                BitMatrix bitMatrix = new MultiFormatWriter().encode(value, BarcodeFormat.CODE_128, width == null ? 500 : Convert.ToInt32(width), height == null ? 150 : Convert.ToInt32(height), null);

                bitmap = new BarcodeWriter().Write(bitMatrix);
            }

            else if(format == "ITF")
            {
                EncodingOptions options = new QrCodeEncodingOptions
                {
                    DisableECI = true,
                    CharacterSet = "UTF-8",
                    Width = width == null ? 500 : Convert.ToInt32(width),
                    Height = height == null ? 150 : Convert.ToInt32(height)
                };
                writer.Options = options;
                writer.Format = BarcodeFormat.ITF;
                bitmap = writer.Write(value);
            }


            // Saving needs a non-null bitmap, so format must be one of the four names handled
            // above.
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] bytes = new byte[stream.Length];
                // Save leaves the stream positioned at its end, so the position is reset to 0
                // before the buffer, sized to the full length, is filled from the start.
                stream.Position = 0;
                stream.Read(bytes, 0, (int)stream.Length);
                base64 = (Convert.ToBase64String(bytes));
            }
            return base64;
        }
        /// <summary>
        /// Uses the same dispatch and defaults as GetBarcode, but returns the raw JPEG bytes
        /// instead of their Base64 text.
        /// </summary>
        public static byte[] GetBarcodetobyte(string format, string value, int? width, int? height)
        {
            BarcodeWriter writer = null;
            Bitmap bitmap = null;
            writer = new BarcodeWriter { };
            if (format == "QR_CODE")
            {
                EncodingOptions options = new QrCodeEncodingOptions
                {
                    DisableECI = true,
                    CharacterSet = "UTF-8",
                    Width = width == null ? 500 : Convert.ToInt32(width),
                    Height = height == null ? 500 : Convert.ToInt32(height)
                };

                writer.Options = options;
                writer.Format = BarcodeFormat.QR_CODE;
                bitmap = writer.Write(value);
            }
            else if (format == "CODE_39")
            {
                writer.Format = BarcodeFormat.CODE_39;
                BitMatrix bitMatrix = new MultiFormatWriter().encode(value, BarcodeFormat.CODE_39, width == null ? 500 : Convert.ToInt32(width), height == null ? 150 : Convert.ToInt32(height), null);

                bitmap = new BarcodeWriter().Write(bitMatrix);
            }
            else if (format == "CODE_128")
            {
                writer.Format = BarcodeFormat.CODE_128;
                BitMatrix bitMatrix = new MultiFormatWriter().encode(value, BarcodeFormat.CODE_128, width == null ? 500 : Convert.ToInt32(width), height == null ? 150 : Convert.ToInt32(height), null);

                bitmap = new BarcodeWriter().Write(bitMatrix);
            }

            else if (format == "ITF")
            {
                EncodingOptions options = new QrCodeEncodingOptions
                {
                    DisableECI = true,
                    CharacterSet = "UTF-8",
                    Width = width == null ? 500 : Convert.ToInt32(width),
                    Height = height == null ? 150 : Convert.ToInt32(height)
                };
                writer.Options = options;
                writer.Format = BarcodeFormat.ITF;
                bitmap = writer.Write(value);
            }
            byte[] bytes;
            // As in GetBarcode, one of the four branches must have set bitmap before it is saved
            // as JPEG.
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                bytes = new byte[stream.Length];
                // The rewind is needed because Save leaves the position at the end, and a read
                // from there would fill nothing.
                stream.Position = 0;
                stream.Read(bytes, 0, (int)stream.Length);
            }
            return bytes;
        }
    }
}

/*
 * Overrides the base form's button handler to save the image shown in scanImg to a file the user
 * picks, then reports success or the error in an alert.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>创建二维码下载图片
    /// 
    /// </summary>
    public class ScanCodeByDownloadImgFormPDA : ScanCodeByDownloadImgForm
    {
        public override void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SaveFileDialog winFileDialog = new SaveFileDialog();
            winFileDialog.Filter = "jpg 文件|*.jpg"; 
            var b = winFileDialog.ShowDialog();
            // ShowDialog returns null or false when the user cancels, and nothing is written in
            // that case.
            if (b.HasValue && b.Value)
            {
                try
                {
                    // FileMode.Create overwrites an existing file of the same name.
                    using (FileStream fs = new FileStream(winFileDialog.FileName, FileMode.Create))
                    {
                        // The cast or the frame creation throws if scanImg holds no usable bitmap.
                        // The catch below then alerts the user and logs the exception.
                        var btme = (BitmapSource)scanImg.Source;
                        BmpBitmapEncoder image = new BmpBitmapEncoder();
                        image.Frames.Add(BitmapFrame.Create(btme));
                        image.Save(fs);
                    }
                    MsgAlertBox.Alert("提示", "导出成功!");
                }
                catch (System.Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("导出图片异常,ex:{0}", ex.Message));
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error, "导出图片异常!", ex);
                }
            }
        }
    }
}

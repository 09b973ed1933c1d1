/*
 * Window that shows a scan-code image and saves it to disk. SetImg puts the image into scanImg.
 * Button_Click checks the ScanCodeTagModel held in Tag for the POS number, cashier code and member
 * number, then asks for a target path. It decodes the image again from the displayed BitmapImage's
 * UriSource, encodes it as PNG and writes it to that path. It reports the outcome in an alert and
 * logs any failure.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.Data;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// ScanCodeByDownloadImgForm.xaml 的交互逻辑
    /// </summary>
    public partial class ScanCodeByDownloadImgForm : Window
    {
        public ScanCodeByDownloadImgForm()
        {
            InitializeComponent();
        }

        public void SetImg(ImageSource img)
        {
            scanImg.Source = img;
        }

        /// <summary>
        /// 整个界面的鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }



        /// <summary>
        /// 下载打印单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void Button_Click(object sender, RoutedEventArgs e)
        {
            // Tag must hold a ScanCodeTagModel before the button is clicked; the check below reads
            // md without a null test.
            var md = this.Tag as ScanCodeTagModel;
            if (md.PosInfo == null || string.IsNullOrEmpty(md.PosInfo.CashNo) || string.IsNullOrEmpty(md.PosInfo.CashierNo) || string.IsNullOrEmpty(md.VipNo))
            {
                MsgAlertBox.Alert("提示", "当前无法下载，需要先配置[扫码购-扫码购设置-POS机号]跟[扫码购-扫码购设置-收银编码]\r\n[扫码购-会员设置-会员类别]");
                return;
            }

            //先导出文件
           SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "jpg 文件|*.jpg";
            var dr = saveFileDialog.ShowDialog();
            // ShowDialog returns a nullable bool; false or null means the user cancelled, and
            // nothing is written.
            if (dr == true)
            {
                try
                {
                    //传入BitmapSource格式的图片
                    BitmapEncoder enc = new PngBitmapEncoder();
                    // The cast requires scanImg.Source to be a BitmapImage, and the frame is
                    // decoded again from its UriSource; a failing cast or load is caught below and
                    // shown in an alert.
                    enc.Frames.Add(
                        BitmapFrame.Create(((BitmapImage)scanImg.Source)
                        .UriSource));
                    // FileMode.Create replaces any existing file at the chosen path; the bytes are
                    // PNG whatever extension the filter gives.
                    using (var fs =
                        new System.IO.FileStream(saveFileDialog.FileName,
                        System.IO.FileMode.Create))
                    {
                        //获取文件流操作
                        enc.Save(fs);
                    }
                    MsgAlertBox.Alert("提示", "导出成功!");
                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示",string.Format("导出图片异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "导出图片异常!", ex);
                }
            }

        }
    }
}

/*
 * Shows a small, non-modal pop-up at the bottom-right corner of the primary screen that slides up,
 * stays about three seconds, then fades out, closes and disposes itself. MessageAlert builds the
 * form from a title plus either plain text, wrapped in a centred Label, or a caller's control, and
 * returns without waiting. OnLoad positions and animates the window through user32 calls, then
 * starts a Stopwatch and a 50 ms Timer. Each tick checks the elapsed time and lowers the opacity
 * once three seconds have passed. Hovering pauses the fade and restores full opacity; leaving
 * starts a fresh three-second count.
 */
using System;
using System.Windows.Forms;
using Selrolio.Middleware.UI.Controls.FormEx;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace Selrolio.Middleware.UI.Controls
{
    public class MessageAlertForm : SkinForm
    {
        private System.ComponentModel.IContainer components = null;

        public MessageAlertForm(string title)
        {
            // InitializeComponent runs first, so the designer's placeholder Text is replaced by
            // the title at the end of this constructor.
            InitializeComponent();
            MouseEnter += new EventHandler(MessageAlertForm_MouseEnter);
            MouseLeave += new EventHandler(MessageAlertForm_MouseLeave);
            // The 50 ms tick also sets the fade speed: at 0.05 opacity per tick, going from 1.0 to
            // 0 takes about 20 ticks, roughly one second.
            timer.Interval = 50;
            timer.Tick += new EventHandler(timer_Tick);
            Text = title;
        }

        /// <summary>
        /// Field initializers run before any constructor body, so timer and watch already exist
        /// when the constructor above wires them up, even though they are declared below it.
        /// </summary>
        private Timer timer = new Timer();
        private Stopwatch watch = new Stopwatch();

        /// <summary>
        /// Chains to the title constructor first, then docks the control to fill the client area so
        /// the form's size decides the control's size.
        /// </summary>
        public MessageAlertForm(string title, Control control)
            : this(title)
        {
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
        }

        /// <summary>
        /// Chaining order is CreateContentControl, then the (title, Control) constructor, which
        /// itself runs the (title) constructor before adding the label.
        /// </summary>
        public MessageAlertForm(string title, string content)
            : this(title, CreateContentControl(content))
        {
        }

        private static Control CreateContentControl(string content)
        {
            // AutoSize is off so that the Fill dock can stretch the label and the text stays
            // centred in the whole area.
            return new Label { Text = content, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, AutoSize = false };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Places the form flush with the right edge and 30 px above the bottom of the primary
            // screen, e.g. a 1920x1080 screen and a 266x154 form give x = 1654, y = 896.
            Win32.SetWindowPos(Handle, 100, Screen.PrimaryScreen.Bounds.Width - Width, Screen.PrimaryScreen.Bounds.Height - Height - 30, 50, 50, 1);
            // The upward slide runs after the window has been moved, so it plays at its final
            // corner position.
            Win32.AnimateWindow(Handle, 500, Win32.AW_VER_NEGATIVE);
            // The three-second countdown and the 50 ms polling start only once the slide-in call
            // has been made.
            watch.Start();
            timer.Start();
        }

        private void MessageAlertForm_MouseLeave(object sender, EventArgs e)
        {
            // Resetting the watch to zero means a full three seconds pass again before fading
            // resumes, whatever had elapsed before the hover.
            timer.Start();
            watch.Restart();
        }

        private void MessageAlertForm_MouseEnter(object sender, EventArgs e)
        {
            // Stopping the timer freezes both the countdown check and the fade; opacity goes back
            // to fully visible while the pointer is over the form.
            timer.Stop();
            Opacity = 1.0;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Elapsed.Seconds is only the seconds part, so this holds from 3.0 s until just before
            // 4.0 s. Stopping the watch inside freezes Elapsed in that range, so every later tick
            // takes this branch and continues the fade.
            if (watch.Elapsed.Seconds == 3)
            {
                watch.Stop();
                if (Opacity != 0.0)
                    Opacity -= 0.05;
                else
                {
                    timer.Stop();
                    // Close removes the window and Dispose frees the form. MessageAlert keeps no
                    // reference, so nothing else will release it.
                    Close();
                    Dispose();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CaptionHeight = 20;
            this.ClientSize = new System.Drawing.Size(266, 154);
            this.ControlBoxOffset = new System.Drawing.Point(0, 0);
            this.DropDownBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageAlertForm";
            this.ShowIcon = false;
            this.Text = "MessageAlertForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Thin P/Invoke wrappers for user32 window animation and positioning, used only by OnLoad
        /// above.
        /// </summary>
        internal class Win32
        {
            /// <summary>
            /// 激活窗口。在使用了 AW_HIDE标志后不要使用这个标志。 
            /// </summary>
            public const Int32 AW_ACTIVATE = 0x00020000;

            /// <summary>
            /// 自左向右显示窗口。该标志可以在滚动动画和滑动动画中使用。使用AW_CENTER标志可以覆盖该标志。 
            /// </summary>
            public const Int32 AW_HOR_POSITIVE = 0x00000001;

            /// <summary>
            /// 自右向左显示窗口。该标志可以在滚动动画和滑动动画中使用。使用AW_CENTER标志可以覆盖该标志。 
            /// </summary>
            public const Int32 AW_HOR_NEGATIVE = 0x00000002;

            /// <summary>
            /// 隐藏窗口，缺省则显示窗口。 
            /// </summary>
            public const Int32 AW_HIDE = 0x00010000;

            /// <summary>
            /// 使用滑动类型。缺省则为滚动动画类型。当使用AW_CENTER标志时，这个标志就被忽略。
            /// </summary>
            public const Int32 AW_SLIDE = 0x00040000;

            /// <summary>
            /// 透明效果。
            /// </summary>
            public const Int32 AW_BLEND = 0x00080000;

            /// <summary>
            /// 自顶向下显示窗口。该标志可以在滚动动画和滑动动画中使用。当使用AW_CENTER标志时，该标志被忽略。
            /// </summary>
            public const Int32 AW_VER_POSITIVE = 0x00000004;

            /// <summary>
            /// 自下向上显示窗口。该标志可以在滚动动画和滑动动画中使用。当使用AW_CENTER标志时，该标志被忽略。 
            /// </summary>
            public const Int32 AW_VER_NEGATIVE = 0x00000008;

            /// <summary>
            /// 若使用了AW_HIDE标志，则使窗口向内重叠；否则向外扩展。 
            /// </summary>
            public const Int32 AW_CENTER = 0x00000010;

            /// <summary>
            /// 动画特效
            /// </summary>
            /// <param name="hwnd">动画窗口句柄</param>
            /// <param name="dwTime">滚动或滑动动画的播放持续时间，以毫秒为单位，缺省持续时间为200毫秒。</param>
            /// <param name="dwFlags">动画类型</param>
            [DllImport("user32.dll", EntryPoint = "AnimateWindow", CharSet = CharSet.Auto)]
            public static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

            /// <summary>
            /// 设置窗体
            /// </summary>
            /// <param name="hwnd">窗口句柄</param>
            /// <param name="hWndInsertAfter">代表窗体叠放顺序，及Z轴排序的一个重要参数</param>
            /// <param name="x">新的左边坐标（相对于父窗口）</param>
            /// <param name="y">新的顶部坐标（相对于父窗口）</param>
            /// <param name="cx">新的宽度（像素）</param>
            /// <param name="cy">新的高度（像素）</param>
            /// <param name="wFlags">窗口对齐模式。此参数可以是下列值的组合</param>
            [DllImport("user32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto)]
            public static extern bool SetWindowPos(IntPtr hwnd, int hWndInsertAfter, int x, int y, int cx, int cy, int wFlags);
        }
    }

    /// <summary>
    /// Static entry points. Each call creates a separate alert form, so several alerts can be on
    /// screen at once, all at the same corner.
    /// </summary>
    public static class MessageAlert
    {
        public static void Show(string content)
        {
            // Uses an empty title, so the caption area shows no text.
            Show(string.Empty, content);
        }

        public static void Show(string title, string content)
        {
            MessageAlertForm alert = new MessageAlertForm(title, content);
            // Show is non-modal and returns at once; the form ends its own life after the fade.
            alert.Show();
        }

        public static void Show(string title, Control control)
        {
            MessageAlertForm alert = new MessageAlertForm(title, control);
            alert.Show();
        }
    }
}

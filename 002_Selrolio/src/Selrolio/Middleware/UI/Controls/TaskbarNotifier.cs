/*
 * Pops up a skinned notification window at the bottom-right of the screen's working area that
 * grows upward, stays for a set time, then shrinks back down and hides. Show sets the text and
 * turns the three durations into timer intervals and per-step height changes, then acts on the
 * current TaskbarStates value. The timer field, whose Tick is wired in InitializeComponent, drives
 * OnTimer. OnTimer moves the state from Appearing to Visible to Disappearing and finally Hidden
 * through Hide, resetting the interval at each switch. Calling Show while the window is already up
 * repaints it or restarts its stay instead of animating again.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Selrolio.Middleware.UI.Controls.FormEx;

namespace Selrolio.Middleware.UI.Controls
{
    public class TaskbarNotifier : SkinForm
    {
        /// <summary>
        /// The only timer whose Tick is connected to OnTimer; its interval is reassigned at every
        /// state change.
        /// </summary>
        protected System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        protected TaskbarStates taskbarState = TaskbarStates.Hidden;
        /// <summary>
        /// Filled by Show with the working area of the display containing the stored rectangle; the
        /// first call passes Rectangle.Empty.
        /// </summary>
        protected Rectangle WorkAreaRectangle = Rectangle.Empty;

        // Animation stuff
        protected int nVisibleEvents = 0;
        /// <summary>
        /// nShowEvents and nHideEvents are timer intervals in ms per grow or shrink step;
        /// nIncrementShow and nIncrementHide are the pixels added or removed per step.
        /// </summary>
        protected int nShowEvents = 0;
        protected int nHideEvents = 0;
        protected int nIncrementShow = 0;
        protected int nIncrementHide = 0;
        /// <summary>
        /// Full window height, read only when Show starts from Hidden, because during the animation
        /// Height holds a partial value.
        /// </summary>
        private int nFullHeight = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.LinkLabel linkLabel1;

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        static extern bool ShowWindow(IntPtr hWnd, Int32 nCmdShow);

        public TaskbarNotifier()
        {
            InitializeComponent();
        }

        public TaskbarStates TaskbarState
        {
          get { return taskbarState; }
        }
        public void Show(string strTitle, string strContent, int nTimeToShow, int nTimeToStay, int nTimeToHide)
        {
            // Get working area
            WorkAreaRectangle = Screen.GetWorkingArea(WorkAreaRectangle);

            Text = strTitle;
            linkLabel1.Text = strContent;

            // Initialize animation stuff
            if (taskbarState == TaskbarStates.Hidden)
                nFullHeight = this.Height;
            // nTimeToStay is used directly as a Timer interval in milliseconds, so it must be at
            // least 1.
            nVisibleEvents = nTimeToStay;
            int nNbSteps;
            if (nTimeToShow > 10)
            {
                // Example: showing over 500 ms with a full height of 150 gives min(50, 150) = 50
                // steps, a 10 ms interval and 3 px per step.
                nNbSteps = Math.Min(nTimeToShow / 10, nFullHeight);
                nShowEvents = nTimeToShow / nNbSteps;
                nIncrementShow = nFullHeight / nNbSteps;
            }
            else
            {
                // Durations of 10 ms or less collapse to a single full-height jump after 10 ms.
                nShowEvents = 10;
                nIncrementShow = nFullHeight;
            }
            if (nTimeToHide > 10)
            {
                nNbSteps = Math.Min(nTimeToHide / 10, nFullHeight);
                nHideEvents = nTimeToHide / nNbSteps;
                nIncrementHide = nFullHeight / nNbSteps;
            }
            else
            {
                nHideEvents = 10;
                nIncrementHide = nFullHeight;
            }

            // Depending on the state
            switch (taskbarState)
            {
                case TaskbarStates.Hidden:
                    taskbarState = TaskbarStates.Appearing;
                    // Starts with zero height on the bottom edge of the working area, 2 px in from
                    // its right edge; OnTimer grows it upward from there.
                    SetBounds(WorkAreaRectangle.Right - this.Width - 2, WorkAreaRectangle.Bottom - 1, this.Width, 0);
                    timer.Interval = nShowEvents;
                    timer.Start();
                    ShowWindow(this.Handle, 4);
                    break;

                case TaskbarStates.Appearing:
                    // While still growing, only a repaint happens so the new text shows; the
                    // running animation continues.
                    Refresh();
                    break;

                case TaskbarStates.Visible:
                    // Restarts the stay period from zero so the new message gets its full display
                    // time.
                    timer.Stop();
                    timer.Interval = nVisibleEvents;
                    timer.Start();
                    Refresh();
                    break;

                case TaskbarStates.Disappearing:
                    timer.Stop();
                    taskbarState = TaskbarStates.Visible;
                    // Interrupts the shrink: the window jumps back to full height and a fresh stay
                    // period starts.
                    SetBounds(WorkAreaRectangle.Right - this.Width - 17, WorkAreaRectangle.Bottom - this.Height - 1, this.Width, this.Height);
                    timer.Interval = nVisibleEvents;
                    timer.Start();
                    Refresh();
                    break;
            }
        }

        /// <summary>
        /// Stops the animation at any stage and hides at once; calling it while already Hidden does
        /// nothing.
        /// </summary>
        public void Hide()
        {
            if (taskbarState != TaskbarStates.Hidden)
            {
                timer.Stop();
                taskbarState = TaskbarStates.Hidden;
                base.Hide();
                // Height is restored after hiding so the next Show from Hidden reads the full
                // height again.
                this.Height = nFullHeight;
            }
        }

        protected void OnTimer(Object obj, EventArgs ea)
        {
            switch (taskbarState)
            {
                case TaskbarStates.Appearing:
                    // Each step moves the top edge up and adds the same amount to the height, so
                    // the bottom edge stays in place while the window grows.
                    if (Height < nFullHeight)
                        SetBounds(Left, Top - nIncrementShow, Width, Height + nIncrementShow);
                    else
                    {
                        // Height is clamped to nFullHeight because the last step can go past it
                        // when the height is not divisible by the step count.
                        timer.Stop();
                        this.Height = nFullHeight;
                        timer.Interval = nVisibleEvents;
                        taskbarState = TaskbarStates.Visible;
                        timer.Start();
                    }
                    break;

                case TaskbarStates.Visible:
                    // One stay interval has passed; the timer switches to the shrink interval.
                    timer.Stop();
                    taskbarState = TaskbarStates.Disappearing;
                    timer.Interval = nHideEvents;
                    timer.Start();
                    break;

                case TaskbarStates.Disappearing:
                    // Shrinks by moving the top down and lowering the height until the top reaches
                    // the bottom of the working area, then Hide ends the cycle.
                    if (Top < WorkAreaRectangle.Bottom)
                        SetBounds(Left, Top + nIncrementHide, Width, Height - nIncrementHide);
                    else
                        Hide();
                    break;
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
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer.Tick += new System.EventHandler(this.OnTimer);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(6, 32);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(65, 12);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "linkLabel1";
            // 
            // TaskbarNotifier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CaptionHeight = 20;
            this.ClientSize = new System.Drawing.Size(201, 128);
            this.CloseBoxSize = new System.Drawing.Size(25, 18);
            this.ControlBoxOffset = new System.Drawing.Point(0, 0);
            this.Controls.Add(this.linkLabel1);
            this.DropDownBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaskbarNotifier";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowLimitData = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

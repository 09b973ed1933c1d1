/*
 * Static helpers for modal message and confirmation dialogs built on WinMsgAlert. Each method runs
 * synchronously on the application dispatcher, so it can be called from any thread and returns
 * only after the dialog is closed. Alert overloads just show the message, while Confirm overloads
 * switch the window to confirm mode and return its ResVal. The overloads differ in whether a size
 * is applied and in the owner: the main window, a given window, or none for Confirm2, which
 * centres the dialog on screen.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using System;
using System.Windows;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>公共提示
    /// 
    /// </summary>
    public class MsgAlertBox
    {
        #region Alert
        /// <summary>提示框统一入口
        /// 
        /// </summary>
        /// <param name="msg"></param>
        public static void Alert(string title, string msg, double width, double height)
        {
            // Dispatcher.Invoke waits for the lambda, so ShowDialog's modal wait also blocks the
            // calling thread until the user dismisses the dialog.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // Making the main window the owner keeps the dialog above that window.
                WinMsgAlert win = new WinMsgAlert(title, msg, false) { Owner = Application.Current.MainWindow };
                // SetSize has to come before ShowDialog, which does not return until the window
                // closes.
                win.SetSize(width, height);
                win.ShowDialog();
            }));
        }

        /// <summary>提示框统一入口
        /// 
        /// </summary>
        /// <param name="msg"></param>
        public static void Alert(string title, string msg, double width, double height, Window owner)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // The caller-supplied owner lets the dialog sit over a window other than the main
                // one.
                WinMsgAlert win = new WinMsgAlert(title, msg, false) { Owner = owner };
                win.SetSize(width, height);
                win.ShowDialog();
            }));
        }

        /// <summary>提示框统一入口
        /// 
        /// </summary>
        /// <param name="msg"></param>
        public static void Alert(string title, string msg)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    WinMsgAlert win = new WinMsgAlert(title, msg, false) { Owner = Application.Current.MainWindow };

                    win.ShowDialog();
                }));
        }

        /// <summary>提示框统一入口
        /// 
        /// </summary>
        /// <param name="msg"></param>
        public static void Alert(string title, string msg, Window owner)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                WinMsgAlert win = new WinMsgAlert(title, msg, false) { Owner = owner };
                win.ShowDialog();
            }));
        }
        #endregion

        #region Confirm
        /// <summary>确认提示框统一入口
        /// 
        /// </summary>
        /// <param name="msg"></param>
        public static bool Confirm(string title, string msg, double width, double height)
        {
            // The lambda captures this variable, and because Invoke is synchronous it holds the
            // dialog's ResVal by the time it is returned.
            bool res = false;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                WinMsgAlert win = new WinMsgAlert(title, msg, false);
                win.Owner = Application.Current.MainWindow;
                // Switches WinMsgAlert into its confirm layout, which must happen before
                // ShowDialog blocks.
                win.SetConfirmModelType();
                win.SetSize(width, height);
                win.ShowDialog();
                res = win.ResVal;
            }));
            return res;
        }

        /// <summary>确认提示框统一入口
        /// 
        /// </summary>
        /// <param name="msg"></param>
        public static bool Confirm(string title, string msg, double width, double height, Window owner)
        {
            bool res = false;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                WinMsgAlert win = new WinMsgAlert(title, msg, false);
                win.Owner = owner;
                win.SetConfirmModelType();
                win.SetSize(width, height);
                win.ShowDialog();
                res = win.ResVal;
            }));
            return res;
        }

        /// <summary>确认提示框统一入口
        /// 
        /// </summary>
        /// <param name="msg"></param>
        public static bool Confirm(string title, string msg)
        {
            bool res = false;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                WinMsgAlert win = new WinMsgAlert(title, msg, false);
                win.Owner = Application.Current.MainWindow;
                win.SetConfirmModelType();
                win.ShowDialog();
                res = win.ResVal;
            }));
            return res;
        }

        /// <summary>
        /// Confirm2 sets no owner and centres the dialog on screen. It also passes isNotSetSize
        /// through as WinMsgAlert's third constructor argument, where every other method here
        /// passes false.
        /// </summary>
        public static bool Confirm2(string title, string msg, bool isNotSetSize = false)
        {
            bool res = false;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                WinMsgAlert win = new WinMsgAlert(title, msg, isNotSetSize);
                win.SetConfirmModelType();
                win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                win.ShowDialog();
                res = win.ResVal;
            }));
            return res;
        }

        /// <summary>确认提示框统一入口
        /// 
        /// </summary>
        /// <param name="msg"></param>
        public static bool Confirm(string title, string msg, Window owner)
        {
            bool res = false;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                WinMsgAlert win = new WinMsgAlert(title, msg, false);
                win.Owner = owner;
                win.SetConfirmModelType();
                win.ShowDialog();
                res = win.ResVal;
            }));
            return res;
        }
        #endregion
    }
}

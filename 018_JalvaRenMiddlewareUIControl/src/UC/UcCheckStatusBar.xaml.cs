/*
 * Shows the connection state of the database, the web API and the duplex WCF service by switching
 * success, fail and yellow indicators and label texts. The constructor subscribes to the static
 * AppStatusCheckHelper database and web API events. It also registers WcfCheckDuplexFinish with
 * the global event dispatcher. When that dispatch arrives, the method either subscribes to the
 * duplex status event or hides the duplex indicators. Every handler pushes its changes through
 * Dispatcher.Invoke, so the helpers may raise their events from a thread other than the one that
 * owns the control.
 */
using JalvaRen.Middleware.Business.PDA;
using JalvaRen.Middleware.Business.WCFClient;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcCheckStatusBar.xaml 的交互逻辑
    /// </summary>
    public partial class UcCheckStatusBar : System.Windows.Controls.UserControl
    {
        public UcCheckStatusBar()
        {
            InitializeComponent();
            AppStatusCheckHelper.CheckDbEvent += AppStatusCheckHelper_CheckDbEvent;
            AppStatusCheckHelper.CheckWebApiEvent += AppStatusCheckHelper_CheckWebApiEvent;

            // WcfCheckDuplexFinish is wrapped in an EventTurnMethod and registered under the
            // SystemTurnIdHelper.WcfCheckDuplexFinish id. It runs only when something dispatches
            // that id, so the duplex indicators stay as the XAML defines them until then.
            EventTurnMethod eventMethod = new EventTurnMethod(new Action(WcfCheckDuplexFinish));
            EventDispatchItem item = new EventDispatchItem(Common.Imp.Sys.SystemTurnIdHelper.WcfCheckDuplexFinish, new List<EventTurnMethod>() { eventMethod });
            JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher.EventDispatcher.RegistEvent(new List<EventDispatchItem>() { item });
        }

        /// <summary>
        /// Each call that finds the WCF check enabled adds one more subscription, because += on an
        /// event keeps duplicates. If this dispatch arrived twice, every duplex status update would
        /// run the handler twice.
        /// </summary>
        void WcfCheckDuplexFinish()
        {
            //判断是否双工检测
            if (NetworkCheckHelper.GetWcfCheck())
            {
                AppStatusCheckHelper.CheckWcfDuplexEvnet += AppStatusCheckHelper_CheckWcfDuplexEvnet;
            }
            else
            {
                // WPF elements can only be changed on their owning thread, and this method runs on
                // whatever thread the dispatcher uses. When the check is off, only the label and
                // the fail rectangle are collapsed; the success and yellow rectangles keep their
                // current visibility.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    tbWcfDepluxLabel.Visibility = Visibility.Collapsed;
                    rectWcfDepluxFail.Visibility = Visibility.Collapsed;
                }));
            }
        }

        /// <summary>
        /// Reduces the seven flags to one overall indicator, then updates the per-endpoint
        /// indicators of each group flagged as multiple. The result is green when status is true
        /// and, for every group whose isDwtMul or isBossMul flag is set, both of that group's flags
        /// are true. It is yellow when at least one group is flagged and any one of the five status
        /// flags is true. Otherwise it is red. Example: isDwtMul true, isBossMul false, status
        /// true, statusDwt1 true, statusDwt2 false fails the green test but passes the yellow test,
        /// so the result is yellow. With no group flagged, only green or red is possible.
        /// </summary>
        void AppStatusCheckHelper_CheckWcfDuplexEvnet(bool status, bool isDwtMul, bool isBossMul, bool statusDwt1, bool statusDwt2, bool statusBoss1, bool statusBoss2)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                if ((isDwtMul == false && isBossMul == false && status == true) || (isDwtMul == true && isBossMul == false && status == true && statusDwt1 == true && statusDwt2 == true)
                    || (isDwtMul == false && isBossMul == true && status == true && statusBoss1 == true && statusBoss2 == true)
                    || (isDwtMul == true && isBossMul == true && status == true && statusDwt1 == true && statusDwt2 == true && statusBoss1 == true && statusBoss2 == true)
                    )
                {
                    rectWcfDepluxSuccess.Visibility = Visibility.Visible;
                    rectWcfDepluxFail.Visibility = Visibility.Collapsed;
                    rectWcfDepluxYellow.Visibility = Visibility.Collapsed;
                    tbWcfDepluxLabel.Text = "双工服务连接成功";
                }
                else if ((isDwtMul == true || isBossMul == true)
                        && (status == true || statusDwt1 == true || statusDwt2 == true || statusBoss1 == true || statusBoss2 == true))
                {
                    rectWcfDepluxSuccess.Visibility = Visibility.Collapsed;
                    rectWcfDepluxFail.Visibility = Visibility.Collapsed;
                    rectWcfDepluxYellow.Visibility = Visibility.Visible;
                    tbWcfDepluxLabel.Text = "双工服务连接异常";
                }
                else
                {
                    rectWcfDepluxSuccess.Visibility = Visibility.Collapsed;
                    rectWcfDepluxFail.Visibility = Visibility.Visible;
                    rectWcfDepluxYellow.Visibility = Visibility.Collapsed;
                    tbWcfDepluxLabel.Text = "双工服务连接失败";
                }

                // The common indicator appears only when a group is flagged, and it reflects
                // status alone. When neither flag is set, these indicators and the per-endpoint
                // ones below are left untouched.
                if (isDwtMul == true || isBossMul == true)
                {
                    if (status == true)
                    {
                        wcfDepluxCommonSuccess.Visibility = Visibility.Visible;
                        wcfDepluxCommonFail.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        wcfDepluxCommonSuccess.Visibility = Visibility.Collapsed;
                        wcfDepluxCommonFail.Visibility = Visibility.Visible;
                    }
                }

                // Each Dwt endpoint indicator is set independently, so one can show success while
                // the other shows failure.
                if (isDwtMul == true)
                {
                    if (statusDwt1 == true)
                    {
                        wcfDepluxDwt1Success.Visibility = Visibility.Visible;
                        wcfDepluxDwt1Fail.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        wcfDepluxDwt1Success.Visibility = Visibility.Collapsed;
                        wcfDepluxDwt1Fail.Visibility = Visibility.Visible;
                    }
                    if (statusDwt2 == true)
                    {
                        wcfDepluxDwt2Success.Visibility = Visibility.Visible;
                        wcfDepluxDwt2Fail.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        wcfDepluxDwt2Success.Visibility = Visibility.Collapsed;
                        wcfDepluxDwt2Fail.Visibility = Visibility.Visible;
                    }
                }

                // The Boss endpoints follow the same pattern as the Dwt pair, driven by
                // statusBoss1 and statusBoss2.
                if (isBossMul == true)
                {
                    if (statusBoss1 == true)
                    {
                        wcfDepluxBoss1Success.Visibility = Visibility.Visible;
                        wcfDepluxBoss1Fail.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        wcfDepluxBoss1Success.Visibility = Visibility.Collapsed;
                        wcfDepluxBoss1Fail.Visibility = Visibility.Visible;
                    }

                    if (statusBoss2 == true)
                    {
                        wcfDepluxBoss2Success.Visibility = Visibility.Visible;
                        wcfDepluxBoss2Fail.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        wcfDepluxBoss2Success.Visibility = Visibility.Collapsed;
                        wcfDepluxBoss2Fail.Visibility = Visibility.Visible;
                    }
                }
            }));
        }

        /// <summary>
        /// Toggles the web API success and fail rectangles and the label text from the single
        /// status flag, on the UI thread.
        /// </summary>
        void AppStatusCheckHelper_CheckWebApiEvent(bool status)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (status)
                {
                    rectWebApiSuccess.Visibility = Visibility.Visible;
                    rectWebApiFail.Visibility = Visibility.Collapsed;
                    tbWebApiLabel.Text = "服务连接成功";
                }
                else
                {
                    rectWebApiSuccess.Visibility = Visibility.Collapsed;
                    rectWebApiFail.Visibility = Visibility.Visible;
                    tbWebApiLabel.Text = "服务连接失败";
                }
            }));
        }

        /// <summary>
        /// Applies the same two-state toggle as the web API handler to the database indicators.
        /// </summary>
        void AppStatusCheckHelper_CheckDbEvent(bool status)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (status)
                {
                    rectDbSuccess.Visibility = Visibility.Visible;
                    rectDbFail.Visibility = Visibility.Collapsed;
                    tbDbLabel.Text = "数据库连接成功";
                }
                else
                {
                    rectDbSuccess.Visibility = Visibility.Collapsed;
                    rectDbFail.Visibility = Visibility.Visible;
                    tbDbLabel.Text = "数据库连接失败";
                }
            }));
        }
    }
}

/*
 * On confirm, runs inside the wait indicator's action. It reads the chosen product code from
 * GetProductId and lets ValidEvent stop the flow. It then sends the code, with the customer id and
 * code extension from the local configuration, to the cloud, and finally stores the code locally
 * and flushes. Any failed step shows an alert and returns before ConfirmEvent, so the listener is
 * told only after both the cloud update and the local save succeed.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.UI.Control.Form;
using System;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.FormView
{
    /// <summary>
    /// 更换产品：确认时先经ValidEvent核对所选产品与业务库是否一致，再把新产品代码报给云端(ClientSync/UpdateProductId)
    /// 并写入本地配置，成功后ConfirmEvent；取消时CloseEvent
    /// </summary>
    public class ChangeProductFormViewModel : BaseViewModel
    {
        private IWaitCircle _waitCircle;

        /// <summary>
        /// ValidEvent and GetProductId return values. With several subscribers, only the last one's
        /// result is used; with none, the code is null and validation is skipped.
        /// </summary>
        public event Func<bool> ValidEvent;
        public event Action CloseEvent;
        public event Action ConfirmEvent;
        public event Func<string> GetProductId;

        public ChangeProductFormViewModel(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
            ConfirmCommand = new SimpleCommand(OnConfirmCommand);
            CloseCommand = new SimpleCommand(OnCloseCommand);
        }

        public ICommand ConfirmCommand { get; set; }

        public ICommand CloseCommand { get; set; }

        private void OnConfirmCommand(object par)
        {
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    string productCode = GetProductId != null ? GetProductId() : null;
                    if (ValidEvent != null && !ValidEvent())
                    {
                        return;
                    }
                    var config = SystemSetConfigHelper.Current;
                    // ClientCode must hold an integer. Otherwise Convert.ToInt32 throws and the
                    // catch below shows the exception message; a null code converts to 0.
                    int custId = Convert.ToInt32(config.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                    string productCodeExt = config.SystemSetModel.Product.CodeExt;
                    var result = BusinessFactory.CreateBusinessBoss().UpdateProductId(custId, productCode, productCodeExt);
                    if (result.code != "0000" || !result.data)
                    {
                        MsgAlertBox.Alert("提示", "更新失败" + result.msg);
                        return;
                    }
                    // The configuration is changed only after the cloud has accepted the code, and
                    // Flush writes the change out.
                    config.SystemSetModel.Product.Code = productCode;
                    if (!config.Flush())
                    {
                        MsgAlertBox.Alert("提示", "保存本地配置失败");
                        return;
                    }
                    if (ConfirmEvent != null)
                    {
                        ConfirmEvent();
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "更换产品异常!", ex);
                    MsgAlertBox.Alert("提示", "更换产品异常:" + ex.Message);
                }
            });
        }

        private void OnCloseCommand(object par)
        {
            if (CloseEvent != null)
            {
                CloseEvent();
            }
        }
    }
}

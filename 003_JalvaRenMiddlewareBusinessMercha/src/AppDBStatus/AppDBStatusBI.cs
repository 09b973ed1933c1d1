/*
 * Reports whether a store's application database has been built, looking up a status cached under
 * the customer and branch pair. On a cache miss it starts a background thread that runs
 * ConStructAppDBBI for that store and answers at once with status "0" and a "no database" message.
 * A later call returns the cached value once one exists under the same key. The build result is
 * not returned to the caller; it is only logged on failure.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Threading;

namespace JalvaRen.Middleware.Business.MerchantAssistant.AppDBStatus
{
    public class AppDBStatusBI : AccessTokenBaseBLL
    {
        #region 单例

        /// <summary>
        /// Single shared instance, created on first access to Instance.
        /// </summary>
        private static AppDBStatusBI instanse;
        public static AppDBStatusBI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new AppDBStatusBI();
                }
                return instanse;
            }
        }

        #endregion

        /// <summary>
        /// 获取应用数据库创建状态
        /// </summary>
        /// <returns></returns>
        public ReturnModel<AppDBStatusResp> GetAppDBStatus(GetAppDBStatusReq req)
        {
            var result = new ReturnModel<AppDBStatusResp>();
            // Cache key joins the two identifiers with '#': CustId "C1" and BranchNo "B2" give
            // "C1#B2".
            var key = req.CustId + "#" + req.BranchNo;
            var value = RuntimeCache.Instance.Get<AppDBStatusResp>(key);
            if (value == null)
            {
                // Every call that finds no cached value starts its own build thread, so repeated
                // polling before the cache is filled starts repeated builds.
                Thread thread = new Thread(new ParameterizedThreadStart(ThreadStart));
                // A background thread does not keep the process alive when the foreground threads
                // end.
                thread.IsBackground = true;
                thread.Start(req);
                return result.SuccessResult1().SuccessResult2(new AppDBStatusResp
                {
                    BranchNo = req.BranchNo,
                    CustId = req.CustId,
                    Status = "0"
                }).SuccessResult3("当前门店没有生成数据库").SuccessResult4("JalvaRen.Middleware.Business.MerchantAssistant.AppDBStatusBI", "GetAppDBStatus").SuccessResult5("");
            }
            return result.SuccessResult1().SuccessResult2(value).SuccessResult3("成功").SuccessResult4("JalvaRen.Middleware.Business.MerchantAssistant.AppDBStatusBI", "GetAppDBStatus").SuccessResult5("");
        }

        /// <summary>
        /// Runs on the worker thread, so any exception here, including a null req when obj is not a
        /// GetAppDBStatusReq, is caught and logged rather than left to end the process.
        /// </summary>
        public void ThreadStart(object obj)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "AppDBStatusBI", " ThreadStart：");
            var req = (obj as GetAppDBStatusReq);
            try
            {
                ConstructAppDB.ConStructAppDBBI.Instance.Start(new JalvaRen.Middleware.Data.MerchantAssistant.AppDBFilePathDI.ConStructAppDBParm
                {
                    CustId = req.CustId,
                    BranchNo = req.BranchNo
                });
            }
            catch (System.Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "AppDBStatusBI", " ThreadStart：" + ex.ToString());
            }
        }
    }

}

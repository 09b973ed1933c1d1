/*
 * Abstract base for business classes. On top of AbstractResult it adds an exception-wrapping
 * helper, a shop key read from system settings and a check that a signature is present.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using System;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Base
{
    public abstract class BaseBLL : AbstractResult
    {
        /// <summary>
        /// 异常的捕获与封装，对于异常的捕获，每一个方法都可以单独进行异常的封装。
        /// </summary>
        /// <typeparam name="R">返回对象类型（泛型）</typeparam>
        /// <param name="result">指示结果类</param>
        /// <param name="ex">异常类</param>
        /// <param name="className">类名(以全名方式记录)</param>
        /// <param name="methodName">方法名</param>
        public void ResultException<R>(ref ReturnModel<R> result, Exception ex, string className, string methodName)
        {
            // Forwards to the base overload with an empty string for its extra argument.
            base.ResultException(ref result, "", ex, className, methodName);
        }

        #region BaseBLL (抽象类)
        /// <summary>
        /// Field initializer, evaluated as each instance is constructed, so creating any subclass
        /// reads the shop settings.
        /// </summary>
        protected string branchKey = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopKey;

        /// <summary>
        /// Throws ArgumentException for null or empty; a whitespace-only signature passes.
        /// </summary>
        internal static void CheckSig(string sig)
        {
            if (string.IsNullOrEmpty(sig))
            {
                throw new ArgumentException("签名不能为空");
            }
        }
        #endregion
    }

}

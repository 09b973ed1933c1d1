using JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.MerchantAssistant.OrderProcss.DWT
{
    /// <summary>
    /// 处理订单抽象类
    /// </summary>
    public class AbsOrderProcessDWTJobBI
    {
        /// <summary>
        /// 创建处理订单对象
        /// </summary>
        /// <returns>返回处理订单对象</returns>
        public static AbsOrderProcessDWTJobBI Create()
        {
            AbsOrderProcessDWTJobBI processOrder = null;

            // Only product code "15" gets the MELROVAN handler; every other code, including an unset
            // one, falls back to the default handler.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                processOrder = new MELROVANOrderProcessDWTJobBI();
            }
            else
            {
                processOrder = new DefaultOrderProcessDWTJobBI();
            }

            // The result is never null, since both branches assign a handler.
            return processOrder;

        }

        /// <summary>
        /// 处理客户订单
        /// </summary>
        public virtual void ToProcessOrder()
        {

        }
    }
}

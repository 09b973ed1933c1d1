/*
 * Decides from static per-product switches whether remote connection checks are on. CheckProduct
 * starts empty, and a product type missing from it counts as switched off. GetTcpCheck also
 * requires a BaseAppConfigHelper item whose ProductCode equals the current product code.
 * GetWcfCheck does not require such an item, and it overrides one of its switches for two product
 * codes.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.Data.Boss;
using System.Collections.Generic;
using System.Linq;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    public class NetworkCheckHelper
    {
        /// <summary>
        /// 远程检测开关
        /// [value=true:打开检测 value=false:关闭检测]
        /// </summary>
        public static Dictionary<CheckProductType, bool> CheckProduct { get; set; }
        static NetworkCheckHelper()
        {
            CheckProduct = new Dictionary<CheckProductType, bool>();
        }

        /// <summary>
        /// 获取Tcp连接是否开启检测
        /// </summary>
        /// <returns></returns>
        public static bool GetTcpCheck()
        {
            bool isCheck = false;
            // With no matching config item, for instance before BaseAppConfigHelper.Load has run,
            // the result stays false whatever the switches say.
            if (BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault() != null)
            {
                #region APP版本
                // The conditions are checked in order, and the first one that is switched on makes
                // the result true. DWT_APP, SMG and Loan are the only switches consulted here.
                if (!isCheck && CheckProduct.ContainsKey(CheckProductType.DWT_APP) && CheckProduct[CheckProductType.DWT_APP])
                {
                    isCheck = true;
                }

                if (!isCheck && CheckProduct.ContainsKey(CheckProductType.SMG) && CheckProduct[CheckProductType.SMG])
                {
                    isCheck = true;
                }

                #endregion APP版本

                #region 贷款产品版本
                if (!isCheck && CheckProduct.ContainsKey(CheckProductType.Loan) && CheckProduct[CheckProductType.Loan])
                {
                    isCheck = true;
                }
                #endregion 贷款产品版本

            }
            return isCheck;
        }


        /// <summary>
        /// 获取Wcf连接是否开启检测
        /// </summary>
        /// <returns></returns>
        public static bool GetWcfCheck()
        {
            bool isCheck = false;
            var version = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault();

            #region 微信版本
            if (!isCheck && CheckProduct.ContainsKey(CheckProductType.LBT_WEIXIN) && CheckProduct[CheckProductType.LBT_WEIXIN])
            {
                isCheck = true;
            }
            
            //现金点菜王没有上线，禁用检测功能
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "0" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "17")
            {
                isCheck=false;
            }

            // DWT_WEIXIN, DWT_APP, SMG and DHY are checked after the reset, so any of them still
            // turns checking on for every product code.
            if (!isCheck && CheckProduct.ContainsKey(CheckProductType.DWT_WEIXIN) && CheckProduct[CheckProductType.DWT_WEIXIN])
            {
                isCheck = true;
            }

            #endregion 微信版本

            #region APP版本
            if (!isCheck && CheckProduct.ContainsKey(CheckProductType.DWT_APP) && CheckProduct[CheckProductType.DWT_APP])
            {
                isCheck = true;
            }

            if (!isCheck && CheckProduct.ContainsKey(CheckProductType.SMG) && CheckProduct[CheckProductType.SMG])
            {
                isCheck = true;
            }

            #endregion APP版本

            #region 代客下单版本
            if (!isCheck && CheckProduct.ContainsKey(CheckProductType.DHY) && CheckProduct[CheckProductType.DHY])
            {
                isCheck = true;
            }
            #endregion

            return isCheck;
        }
    }
}

/*
 * Loads the upload script for the configured product and runs it on the main business database,
 * then on each part database whose customer id is in the part settings. GetUploadScript finds the
 * product's config item, takes its URL through GetScriptUrl and loads the SQL through GetSqlByUrl.
 * A blank script ends either entry point without running anything. RunPartScript executes on the
 * part's connection string and then marks that customer as finished in IsInitScriptPartFinish.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Factory;
using JalvaRen.Middleware.Model.Data.Boss;
using System.Linq;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 上传脚本：取当前产品配置项的脚本文件(总部门店用 MainShopScriptUrl，其余用 ScriptUrl)，
    /// 在业务库执行；分库执行后记下该客户的脚本已完成
    /// </summary>
    public class BusinessScriptImp : IBusinessScript
    {
        public void DataUploadScript()
        {
            string sql = GetUploadScript();
            if (string.IsNullOrWhiteSpace(sql))
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传脚本", "当前产品没有上传脚本");
                return;
            }
            // A null connection argument runs on the current business database; an exception here
            // is not caught, so the part loop never starts.
            DataFactory.CreateDataScript().ScriptCmd(sql, null);
            // Each configured customer database (part) gets the same script. A failure there is
            // only logged, so the main script's callers go on with their own steps.
            try
            {
                var parts = DataFactory.CreateDataPart().GetDataPartList();
                if (parts == null)
                {
                    return;
                }
                // A part runs only if its BOSSCustId is set and is a key of SystemSetPartModel, so
                // no part runs when that model is null; an exception in one part ends the loop and
                // the later parts are skipped.
                foreach (DataPartModel part in parts.Where(n => !string.IsNullOrWhiteSpace(n.BOSSCustId) && SystemSetConfigHelper.Current.SystemSetPartModel != null && SystemSetConfigHelper.Current.SystemSetPartModel.ContainsKey(n.BOSSCustId)))
                {
                    RunPartScript(part, sql);
                }
            }
            catch (System.Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "分库数据上传脚本异常", ex);
            }
        }

        public void PartDataUploadScriptByCustId(DataPartModel dataPart)
        {
            if (dataPart == null)
            {
                return;
            }
            string sql = GetUploadScript();
            if (string.IsNullOrWhiteSpace(sql))
            {
                return;
            }
            RunPartScript(dataPart, sql);
        }

        private void RunPartScript(DataPartModel part, string sql)
        {
            DataFactory.CreateDataScript().ScriptCmd(sql, part.ServerLinkStr);
            if (!string.IsNullOrWhiteSpace(part.BOSSCustId))
            {
                // The flag is keyed by customer id, so a part without one still runs the script
                // but records nothing.
                SystemSetConfigHelper.Current.IsInitScriptPartFinish[part.BOSSCustId] = true;
            }
        }

        /// <summary>
        /// The script file for the configured product: a head-office shop (shop type "1") uses
        /// MainShopScriptUrl when one is set, every other shop ScriptUrl.
        /// </summary>
        public static string GetScriptUrl(BaseAppConfigItem item, string shopType)
        {
            if (item == null)
            {
                return null;
            }
            if (shopType == "1" && !string.IsNullOrWhiteSpace(item.MainShopScriptUrl))
            {
                return item.MainShopScriptUrl;
            }
            return item.ScriptUrl;
        }

        private static string GetUploadScript()
        {
            var model = SystemSetConfigHelper.Current.SystemSetModel;
            // If no config item matches the product code, GetScriptUrl returns null and no script
            // is loaded.
            BaseAppConfigItem item = BaseAppConfigHelper.Current.ConfigItems.FirstOrDefault(n => n.ProductCode == model.Product.Code);
            string url = GetScriptUrl(item, model.ShopInfo?.ShopInfoSet?.ShopType);
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            return BaseAppConfigHelper.Current.GetSqlByUrl(url);
        }
    }
}

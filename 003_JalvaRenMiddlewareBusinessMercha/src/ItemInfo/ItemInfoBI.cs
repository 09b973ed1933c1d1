/*
 * Serves item requests one customer at a time. Each request method opens an item data object with
 * ItemDI.AbsItemDI.Create for the request's MELROVANCustId and takes the first table of the
 * returned data set. It turns that table into JSON tokens by serializing it and reading it back,
 * then wraps the result in a ReturnModel through the SuccessResult chain. Any exception goes to
 * DBHelper.Instance.ResultException, which fills the model built at the start of the method.
 * WholeConstruct and IncrementConstruct both run ConstructItem, which pages through item
 * initialisation and then updates the item down stamp.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using DownStampDI = JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using ItemDI = JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ItemInfo
{
    public class ItemInfoBI : AccessTokenBaseBLL
    {
        /// <summary>
        /// Returns a new instance on every call; no instance is shared between callers.
        /// </summary>
        public static ItemInfoBI Create()
        {
            return new ItemInfoBI();
        }

        /// <summary>
        /// 更改分类信息
        /// </summary>
        public ReturnModel<object> UpdateItemClsInfo(UpdateItemClsInfoReq req)
        {
            // Built before the try so the catch block has a model to fill; on success the
            // SuccessResult chain starts from this same model.
            var retModel = new ReturnModel<object>
            {
                Data = new object()
            };

            try
            {
                // The DataTable serializes to a JSON array and reads back as one, so the cast to
                // JArray holds; a data set with no first table throws and ends in the catch block.
                var obj = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ItemDI.AbsItemDI.Create(req.MELROVANCustId).UpdateItemClsInfo(req.ItemClsParentNo,req.ItemClsNo,req.ItemClsName).Data.Tables[0]));
                // Only the first row is returned. An empty table gives an empty array,
                // FirstOrDefault yields null, and the caller gets an empty object instead. The
                // chain also records the message, this class's type name, this method's name and
                // 0.
                return retModel.SuccessResult1().SuccessResult2(obj?.FirstOrDefault() ?? new object()).SuccessResult3("成功").SuccessResult4(GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(0);
            }
            catch (Exception err)
            {
                // The model is passed by reference with an empty string, the exception, the class
                // name and the method name, so whatever ResultException writes into it is what the
                // next line returns.
                DBHelper.Instance.ResultException(ref retModel, "", err, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return retModel;

            }
        }

        /// <summary>
        /// 获取商品信息
        /// </summary>
        public ReturnModel<string> GetBarcodeInfo(GetBarcodeInfoReq req)
        {
            // Used only on the catch path; on success the model comes straight from the barcode
            // data object.
            var retModel = new ReturnModel<string>
            {
                Data = ""
            };

            try
            {
                // The whole request is passed through unchanged, with no table-to-JSON conversion
                // as in the other methods.
                return BarcodeInfoDI.Instance.GetBossData<GetBarcodeInfoReq, string>(req);
            }
            catch (Exception err)
            {
                DBHelper.Instance.ResultException(ref retModel, "", err, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return retModel;
            }
        }

        /// <summary>
        /// 整体构造商品信息
        /// </summary>
        /// <param name="CustId">客户标识( 必填 )</param>
        /// <param name="DBPath">系统主机( 必填 )</param>
        public void WholeConstruct(string CustId, string DBPath)
        {
            // "-1" is passed as the row version, so no stored stamp is read first, unlike
            // IncrementConstruct.
            ConstructItem(CustId, DBPath, "-1");
        }

        /// <summary>
        /// 增量构造商品信息
        /// </summary>
        /// <param name="CustId">客户标识( 必填 )</param>
        /// <param name="DBPath">系统主机( 必填 )</param>
        public void IncrementConstruct(string CustId, string DBPath)
        {
            ///取下传标记最大值
            var RowVersion = DownStampDI.AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "item");
            // The stored current row version for "item" is passed on as read; exceptions from
            // either call are not caught here and reach the caller.
            ConstructItem(CustId, DBPath, RowVersion);
        }

        /// <summary>
        /// 构造商品信息
        /// </summary>
        /// <param name="CustId">客户标识( 必填 )</param>
        /// <param name="DBPath">系统主机( 必填 )</param>
        /// <param name="RowVersion">RowVersion(大于0:构造新加的和修改的,-1:构造新加的,-2:构造下过的,-3:构造未下传的)</param>
        public void ConstructItem(string CustId, string DBPath, string RowVersion)
        {
            #region 初始化商品资料
            // Pages through InitItemList. The first call starts from "-1", and each call returns
            // the code the next call starts from, with the same RowVersion and 10000 every time; a
            // null or blank code ends the loop. For example, if the first call returns "A" and the
            // second returns "", InitItemList runs twice and stops. A code that never goes blank
            // keeps the loop running.
            var Code = ItemDI.AbsItemDI.Create(CustId).InitItemList(DBPath, "-1", RowVersion, 10000);
            while (!string.IsNullOrWhiteSpace(Code)) Code = ItemDI.AbsItemDI.Create(CustId).InitItemList(DBPath, Code, RowVersion, 10000);
            #endregion

            ///更新商品资料抓取标记
            var Stamp = DownStampDI.AbsGetDownStampDI.Create(CustId).GetDownStamp("item")?.Data;
            // Runs only after the paging loop has finished, so the stamp moves after every item
            // page has been initialised; if GetDownStamp returns null, the ?. operator makes Stamp
            // null and null is passed on.
            DownStampDI.AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, Stamp, "item");
        }

        /// <summary>
        /// 获取商品状态列表
        /// </summary>
        public ReturnModel<object> GetItemStatusList(GetItemStatusReq req)
        {
            // Data starts as an empty list, the shape these list methods return, so the catch path
            // has list-shaped data to start from.
            var retModel = new ReturnModel<object>
            {
                Data = new List<object>()
            };

            try
            {
                ///从SQLSERVER获取数据
                var obj = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemStatusList(req.type).Data.Tables[0]));
                // Every row of the table is returned as the deserialized array, not only the first
                // as in the single-record methods; the request's type is the only filter passed
                // down.
                return retModel.SuccessResult1().SuccessResult2(obj).SuccessResult3("成功").SuccessResult4(GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(0);
            }
            catch (Exception err)
            {
                DBHelper.Instance.ResultException(ref retModel, "", err, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return retModel;
            }
        }

        /// <summary>
        /// 获取品牌列表
        /// </summary>
        public ReturnModel<object> GetItemBrandList(GetItemBrandReq req)
        {
            var retModel = new ReturnModel<object>
            {
                Data = new List<object>()
            };

            try
            {
                ///从SQLSERVER获取数据
                var obj = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemBrandList().Data.Tables[0]));
                // The brand list is read with no filter from the request beyond the customer id,
                // and all rows are returned.
                return retModel.SuccessResult1().SuccessResult2(obj).SuccessResult3("成功").SuccessResult4(GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(0);
            }
            catch (Exception err)
            {
                DBHelper.Instance.ResultException(ref retModel, "", err, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return retModel;
            }
        }

        /// <summary>
        /// 商品分类权限验证
        /// </summary>
        public ReturnModel<object> GetItemClsList2(GetItemClsList2Req req)
        {
            var retModel = new ReturnModel<object>
            {
                Data = new List<object>()
            };

            try
            {
                ///从SQLSERVER获取数据
                var obj = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemClsList2(req.OperId).Data.Tables[0]));
                // Rows come from GetItemClsList2 filtered by the request's OperId, and the whole
                // table is returned.
                return retModel.SuccessResult1().SuccessResult2(obj).SuccessResult3("成功").SuccessResult4(GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(0);
            }
            catch (Exception err)
            {
                DBHelper.Instance.ResultException(ref retModel, "", err, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return retModel;
            }
        }

        /// <summary>
        /// 新增/修改 商品信息
        /// </summary>
        public ReturnModel<object> InsertOrUpdateItemInfo(InsertOrUpdateItemInfoReq req)
        {
            var retModel = new ReturnModel<object>
            {
                Data = new object()
            };

            try
            {
                // The whole request object goes to the data layer, and only the first row of the
                // first table is kept, the same way as in UpdateItemClsInfo.
                var obj = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ItemDI.AbsItemDI.Create(req.MELROVANCustId).InsertOrUpdateItemInfo(req).Data.Tables[0]));
                return retModel.SuccessResult1().SuccessResult2(obj?.FirstOrDefault() ?? new object()).SuccessResult3("成功").SuccessResult4(GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(0);
            }
            catch (Exception err)
            {
                DBHelper.Instance.ResultException(ref retModel, "", err, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return retModel;
            }
        }

        /// <summary>
        ///  获取商品列表（图文版返回,返回ItemSpec、ShopSpec、ItemId）
        /// </summary>
        public ReturnModel<object> GetItemList2(GetItemList2Req req)
        {
            // An empty list as Data for the catch path, matching the list this method returns on
            // success.
            var retModel = new ReturnModel<object>
            {
                Data = new List<object>()
            };

            try
            {
                ///从SQLSERVER获取数据
                var obj = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemList2
                    (
                    req.ItemClsNo, req.SeacharData, req.PageIndex, req.PageSize, req.BranchNo, req.OperId
                    ).Data.Tables[0]));
                // Class number, search text, page index, page size, branch and operator go to the
                // data layer as given, and every row of the returned page is passed back.
                return retModel.SuccessResult1().SuccessResult2(obj).SuccessResult3("成功").SuccessResult4(GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(0);
            }
            catch (Exception err)
            {
                DBHelper.Instance.ResultException(ref retModel, "", err, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return retModel;

            }
        }

        /// <summary>
        /// 商品的库存信息
        /// </summary>
        public ReturnModel<object> GetItemStockInfo(GetItemStockInfoReq req)
        {
            var retModel = new ReturnModel<object>
            {
                Data = new object()
            };

            try
            {
                ////从SQLSERVER获取数据
                var obj = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemStockInfo(req.BranchId , req.ItemId).Data.Tables[0]));
                // Stock for one branch and item: the first row, or an empty object when the table
                // has no rows.
                return retModel.SuccessResult1().SuccessResult2(obj?.FirstOrDefault() ?? new object()).SuccessResult3("成功").SuccessResult4(GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(0);
            }
            catch (Exception err)
            {
                DBHelper.Instance.ResultException(ref retModel, "", err, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return retModel;

            }
        }

    }
}

/*
 * Serves item lookups and one unit update for the merchant assistant layer, each through a data
 * object from AbsItemDI.Create chosen by the request's MELROVANCustId. Every method reads the
 * first table of the returned data set. It round-trips that table through Newtonsoft JSON so the
 * rows become a JSON array of objects keyed by column name. The result is wrapped in a ReturnModel
 * by the SuccessResult1 to SuccessResult5 chain. Exceptions go, with the model by ref, to
 * DBHelper.Instance.ResultException, and that model is returned instead of throwing. GetItemInfo2
 * combines three of these lookups into one response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
	/// <summary>
	/// 获取商品单位列表
	/// </summary>
	public class MaPrGetItemUnitListCore
	{
		/// <summary>
		/// Shared instance behind Instance, created on the first read and reused for every later
		/// call.
		/// </summary>
		private static MaPrGetItemUnitListCore instanse;

		public static MaPrGetItemUnitListCore Instance
		{
			get
			{
				if(instanse == null)
				{
					instanse = new MaPrGetItemUnitListCore();
				}
				return instanse;
			}
		}

		/// <summary>
		/// Returns unit rows for req.RowVersion and req.BranchNo. Data starts as an empty list so
		/// the exception path has a non-null list to hand on.
		/// </summary>
		public ReturnModel<object> GetItemUnitList(MaPrGetItemUnitListReq req)
		{
			ReturnModel<object> returnModel = new ReturnModel<object>() { Data = new List<object>()};
			try
			{
				//对读取数据进行转换
                string jsonStr = JsonConvert.SerializeObject(AbsItemDI.Create(req.MELROVANCustId).GetItemUnitList(req.RowVersion, req.BranchNo).Data.Tables[0]);

                // With no target type this yields a JArray. A table with two rows becomes an array
                // of two objects named by column, and an empty table becomes an empty array.
                object DataObj = JsonConvert.DeserializeObject(jsonStr);

				// The chain receives the rows, the message "成功", two empty strings and 0, and its
				// returned model is what the caller gets.
				var r = returnModel.SuccessResult1()
							.SuccessResult2(DataObj)
							.SuccessResult3("成功")
							.SuccessResult4("", "")
							.SuccessResult5(0);
				return r;
			}
			catch(Exception ex)
			{
				// The class and method names identify the failing call. Because returnModel is
				// passed by ref, whatever the handler leaves in it is returned.
				DBHelper.Instance.ResultException(ref returnModel, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
				return returnModel;
			}
		}
		/// <summary>
		/// Same flow as GetItemUnitList, but the whole request goes to the data layer instead of
		/// only the row version and branch.
		/// </summary>
		public ReturnModel<object> GetItemUnitListRe(MaPrGetItemUnitListReq req)
		{
			ReturnModel<object> returnModel = new ReturnModel<object>() { Data = new List<object>() };
			try
			{
				//对读取数据进行转换
				string jsonStr = JsonConvert.SerializeObject(AbsItemDI.Create(req.MELROVANCustId).GetItemUnitListRe(req).Data.Tables[0]);

				object DataObj = JsonConvert.DeserializeObject(jsonStr);

				var r = returnModel.SuccessResult1()
							.SuccessResult2(DataObj)
							.SuccessResult3("成功")
							.SuccessResult4("", "")
							.SuccessResult5(0);
				return r;
			}
			catch (Exception ex)
			{
				DBHelper.Instance.ResultException(ref returnModel, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
				return returnModel;
			}
		}
		/// <summary>
		/// Looks up units by req.ItemNo alone. GetItemInfo2 calls the same data method.
		/// </summary>
		public ReturnModel<object> GetItemUnitList2(GetItemUnitList2Req req)
		{
			ReturnModel<object> returnModel = new ReturnModel<object>() { Data = new List<object>() };
			try
			{
				//对读取数据进行转换
				string jsonStr = JsonConvert.SerializeObject(AbsItemDI.Create(req.MELROVANCustId).GetItemUnitList2(req.ItemNo).Data.Tables[0]);

				object DataObj = JsonConvert.DeserializeObject(jsonStr);

				var r = returnModel.SuccessResult1()
							.SuccessResult2(DataObj)
							.SuccessResult3("成功")
							.SuccessResult4("", "")
							.SuccessResult5(0);
				return r;
			}
			catch (Exception ex)
			{
				DBHelper.Instance.ResultException(ref returnModel, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
				return returnModel;
			}
		}

		public ReturnModel<object> GetItemSubnoList(GetItemSubnoListReq req)
		{
			ReturnModel<object> returnModel = new ReturnModel<object>() { Data = new List<object>() };
			try
			{
				//对读取数据进行转换
				string jsonStr = JsonConvert.SerializeObject(AbsItemDI.Create(req.MELROVANCustId).GetItemSubnoList(req.ItemNo).Data.Tables[0]);

				object DataObj = JsonConvert.DeserializeObject(jsonStr);

				var r = returnModel.SuccessResult1()
							.SuccessResult2(DataObj)
							.SuccessResult3("成功")
							.SuccessResult4("", "")
							.SuccessResult5(0);
				return r;
			}
			catch (Exception ex)
			{
				DBHelper.Instance.ResultException(ref returnModel, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
				return returnModel;
			}
		}
		/// <summary>
		/// Builds one response from three lookups on req.ItemNo: unit rows, code rows, and the item
		/// row for req.BranchNo.
		/// </summary>
		public ReturnModel<GetItemInfo2Resp> GetItemInfo2(GetItemInfo2Req req)
		{
			ReturnModel<GetItemInfo2Resp> returnModel = new ReturnModel<GetItemInfo2Resp>() { Data = new GetItemInfo2Resp() };
			try
			{
				//对读取数据进行转换
				object itemUnitList = new List<object>();
				// These defaults keep the response shape when a lookup fails: empty lists for the
				// two row sets and a bare object for the item.
				object itemSubnoList = new List<object>();
				object itemInfo = new object();

                //商品详情:单位列表信息 itemUnitList
                try
                {
                    // Each lookup has its own try, so a failure only logs and keeps that part's
                    // default while the other two still fill in.
                    string jsonStr = JsonConvert.SerializeObject(AbsItemDI.Create(req.MELROVANCustId).GetItemUnitList2(req.ItemNo).Data.Tables[0]);

                    itemUnitList = JsonConvert.DeserializeObject(jsonStr);
                }
                catch (Exception ex)
                {
                    // The exception is logged under the Pda log type with its message and stack
                    // trace, and is not rethrown.
                    LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemInfo ", "msg:Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
                }
                // 商品详情:商品条码列表 itemSubnoList
                try
                {
                    string jsonStr = JsonConvert.SerializeObject(AbsItemDI.Create(req.MELROVANCustId).GetItemSubnoList(req.ItemNo).Data.Tables[0]);

                    itemSubnoList = JsonConvert.DeserializeObject(jsonStr);
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemInfo ", "msg:Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
                }
                // 商品详情：商品信息itemInfo
				try
				{
					string jsonStr = JsonConvert.SerializeObject(AbsItemDI.Create(req.MELROVANCustId).GetItemInfo2(req.ItemNo, req.BranchNo).Data.Tables[0]);

					// If the serialized value is not an array, the cast throws into the catch
					// below and itemInfo keeps its default.
					JArray array = (JArray)JsonConvert.DeserializeObject(jsonStr);

                    // Only the first row is kept. An empty table gives null from FirstOrDefault
                    // and falls back to a bare object.
                    itemInfo = array?.FirstOrDefault() != null ? array?.FirstOrDefault() : new object();
				}
				catch (Exception ex)
				{
					LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemInfo2 ", "msg:Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
				}
	

				// This is reached even if all three lookups failed, so the same success values are
				// reported with the defaults.
				return returnModel.SuccessResult1()
							.SuccessResult2(new GetItemInfo2Resp() { ItemUnitList = itemUnitList, ItemSubnoList = itemSubnoList, ItemInfo = itemInfo})
							.SuccessResult3("成功")
							.SuccessResult4("", "")
							.SuccessResult5(0);
			}
			catch (Exception ex)
			{
				DBHelper.Instance.ResultException(ref returnModel, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
				return returnModel;
			}
		}
		/// <summary>
		/// Passes req.BranchNo and req.ShowAll to the data layer unchanged and returns its rows.
		/// </summary>
		public ReturnModel<object> GetClerList(GetClerListReq req)
		{
			ReturnModel<object> returnModel = new ReturnModel<object>() { Data = new List<object>() };
			try
			{
				//对读取数据进行转换
				string jsonStr = JsonConvert.SerializeObject(AbsItemDI.Create(req.MELROVANCustId).GetClerList(req.BranchNo,req.ShowAll).Data.Tables[0]);

				object DataObj = JsonConvert.DeserializeObject(jsonStr);

				var r = returnModel.SuccessResult1()
							.SuccessResult2(DataObj)
							.SuccessResult3("成功")
							.SuccessResult4("", "")
							.SuccessResult5(0);
				return r;
			}
			catch (Exception ex)
			{
				DBHelper.Instance.ResultException(ref returnModel, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
				return returnModel;
			}
		}
		/// <summary>
		/// 保存商品单位
		/// </summary>
		/// <param name="req"></param>
		/// <returns></returns>
		public ReturnModel<object> UpdateItemUnit(UpdateItemUnitReq req)
		{
			// Data starts as a single object, not a list, because this method returns one row
			// rather than an array.
			ReturnModel<object> returnModel = new ReturnModel<object>() { Data = new object() };
			try
			{
				//商品单位操作,用DI方式来做更新
				string jsonStr = JsonConvert.SerializeObject(AbsItemDI.Create(req.MELROVANCustId).UpdateItemUnit(req).Data.Tables[0]);

				// Only the first row of the update's first table is returned. With no rows, the
				// result carries a bare object instead of null.
				JArray array = (JArray)JsonConvert.DeserializeObject(jsonStr);
				return returnModel.SuccessResult1()
							.SuccessResult2(array?.FirstOrDefault() != null ? array?.FirstOrDefault() : new object())
							.SuccessResult3("成功")
							.SuccessResult4("", "")
							.SuccessResult5(0);
			}
			catch (Exception ex)
			{
				DBHelper.Instance.ResultException(ref returnModel, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
				return returnModel;
			}
		}

		/// <summary>
		/// Hands the whole request to the data layer's CheckItemSubno and returns the rows of its
		/// first table.
		/// </summary>
		public ReturnModel<object> CheckItemSubno(CheckItemSubnoReq req)
		{
			ReturnModel<object> returnModel = new ReturnModel<object>() { Data = new List<object>() };
			try
			{
				//对读取数据进行转换
				string jsonStr = JsonConvert.SerializeObject(AbsItemDI.Create(req.MELROVANCustId).CheckItemSubno(req).Data.Tables[0]);

				object DataObj = JsonConvert.DeserializeObject(jsonStr);

				var r = returnModel.SuccessResult1()
							.SuccessResult2(DataObj)
							.SuccessResult3("成功")
							.SuccessResult4("", "")
							.SuccessResult5(0);
				return r;
			}
			catch (Exception ex)
			{
				DBHelper.Instance.ResultException(ref returnModel, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
				return returnModel;
			}
		}

	}
}

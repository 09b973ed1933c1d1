/*
 * Adds business entry points for stocktaking uploads, business templates, branch areas and fresh
 * weighed bill waves. Each method gets a data-access object for the request's customer id through
 * a Create factory and calls it; exceptions are logged and turned into a failed ReturnModel with
 * status "-9". The two stocktaking inserts share one flow: when Flag is set they first gather the
 * whole sheet page by page through a callback, then switch to the center's sheet number, reject
 * re-uploads, delete and re-insert master and detail rows, and run a final insert. A "-100" result
 * from that final insert starts a background delete call. The query methods return only the first
 * table of the DataSet they get back.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;

using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.BusinessCallBack;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;


using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Common.Component.Common.Imp;

using JalvaRen.Middleware.Data.MerchantAssistant.BusinessTemplateDI;

using JalvaRen.Middleware.Data.MerchantAssistant.BranchAreaDI;
using JalvaRen.Middleware.Data.MerchantAssistant.FreashPrBillWaveDI;



namespace JalvaRen.Middleware.Business.MerchantAssistant
{
	/// <summary>
	/// 常用的业务方法放在这里
	/// </summary>
	public partial class CommonBLL
	{
		/// <summary>
		/// 盘点写入数据
		/// </summary>
		public ReturnModel<MaPrInsertStocktakingResp> InsertStocktaking(MaPrInsertStocktakingReq req)
		{
			// Replaced by the result of the final insert; until then it is only the shell passed
			// to Fail on the early-return and exception paths.
			var rtn = new ReturnModel<MaPrInsertStocktakingResp>();

			try
			{
				// A non-empty Flag means the master and details are not in the request itself;
				// they are gathered below from the callback one page at a time.
				if (!string.IsNullOrWhiteSpace(req.Flag)) {
					var itemNew = new MaPrInsertStocktakingReq();
					itemNew.MELROVANCustId = req.MELROVANCustId;
					itemNew.MELROVANBranchNo = req.MELROVANBranchNo;
					itemNew.Flag = req.Flag;

					// Ceiling division gives the page count, e.g. DetailTotalCount 250 and
					// PageSize 100 give 2 with remainder 50, so 3 pages are read (PageIndex 0, 1,
					// 2). A zero PageSize throws and ends up as the "-9" failure; a zero total
					// runs no pages.
					var length = req.DetailTotalCount / req.PageSize;
					if (req.DetailTotalCount % req.PageSize > 0) {
						length ++;
					}
					for (var i = 0; i < length; i++) {
						// PageIndex is zero-based and is set on the incoming request, which is
						// what the callback receives.
						req.PageIndex = i;
						var itemInfo = BusinessCallBack.StocktakingCallBack.Instance.InsertStocktaking3 (req);
						// Master is overwritten on every page, so the last page's master is kept,
						// while details are appended in page order.
						itemNew.Master = itemInfo.Master;
						itemNew.Detail.AddRange (itemInfo.Detail);
					}
					// From here on the merged request replaces the incoming one. Only the customer
					// id, branch number, flag, master and details are carried over.
					req = itemNew;
				}

				var upFlagDI = AbsUpFlagStatusDI.Create (req.MELROVANCustId);
				// 修改流水号为中心里相同店铺的流水号。
				var sheetNo = upFlagDI.GetMasterDetail(req.Master.SheetNo, "ma_t_stocktaking_master");
				// When the center has no matching sheet, the incoming sheet number stays as it is.
				if (!string.IsNullOrWhiteSpace(sheetNo))
				{
					req.Master.SheetNo = sheetNo;
					// Details are given the same sheet number so the deletes and inserts below all
					// key on one value.
					if (req.Detail != null && req.Detail.Count > 0)
						req.Detail.ForEach(item => item.SheetNo = req.Master.SheetNo);
				}
				// 检查是否是重传单据
				var resultModel = upFlagDI.CheckReCall(req.Master.SheetNo, "ma_t_stocktaking_master");
				// A non-null result marks a sheet that was already uploaded; its status and
				// message are returned as a failure, with the sheet number taken from its Data.
				if (resultModel != null)
				{
					return CommonDealReturnModel.Fail<MaPrInsertStocktakingResp>(rtn, resultModel.StatusNo, resultModel.Message,
																				  new MaPrInsertStocktakingResp() { SheetNo = resultModel.Data });
				}

				// 插入盘点数据
				var absDI = AbsStockDI.Create(req.MELROVANCustId);

				// Deleting both tables first lets a re-sent sheet replace its rows instead of
				// adding duplicates; the master is removed before its details and inserted before
				// them.
				absDI.Delete1(req.Master.SheetNo, "ma_t_stocktaking_master");
				absDI.Delete1(req.Master.SheetNo, "ma_t_stocktaking_detail");

				absDI.InsertStocktakingMaster(req.Master);
				if (req.Detail != null && req.Detail.Count > 0)
					absDI.InsertStocktakingDetail(req.Detail);

				// The status of this final insert decides the response and whether the background
				// delete below runs.
				rtn = absDI.InsertStocktaking(req.Master.SheetNo);
				if(!string.IsNullOrWhiteSpace(req.Flag)) {
					// StatusNo is a string, so it is compared against the text "-100".
					if (rtn.StatusNo == (-100).ToString ()) {
						// The task is not awaited: the response returns without waiting, and
						// anything it throws is not caught by the catch block below. Only the
						// sheet number is filled in on the request it sends.
						Task.Factory.StartNew (() => {
							var item = new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertFastStocktakingReq();
							item.Master = new MaTFastStocktakingMasterReq();
							item.Master.SheetNo = req.Master.SheetNo;
							new DeleteStocktaking().GetBossData<MaPrInsertFastStocktakingReq> (item);
						} );
					}
				}

			} catch (Exception ex)
			{
				// The log entry is tagged with "DWT:" and the current method's name.
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<MaPrInsertStocktakingResp>(rtn, (-9).ToString(), ex.Message, null);
			}

			return rtn;
		}

		/// <summary>
		/// 快速盘点写入数据
		/// </summary>
		public ReturnModel<MaPrInsertFastStocktakingResp> InsertFastStocktaking(MaPrInsertFastStocktakingReq req)
		{
			// Follows the same steps as InsertStocktaking, but uses the fast stocktaking tables,
			// InsertFastStocktaking3 for paging and DeleteFastStocktaking for the background call.
			var rtn = new ReturnModel<MaPrInsertFastStocktakingResp>();

			try
			{
				if (!string.IsNullOrWhiteSpace(req.Flag)) {
					var itemNew = new MaPrInsertFastStocktakingReq();
					itemNew.MELROVANCustId = req.MELROVANCustId;
					itemNew.MELROVANBranchNo = req.MELROVANBranchNo;
					itemNew.Flag = req.Flag;

					// Same page count as above: 250 details at 100 per page give 3 pages.
					var length = req.DetailTotalCount / req.PageSize;
					if (req.DetailTotalCount % req.PageSize > 0) {
						length ++;
					}
					for (var i = 0; i < length; i++) {
						req.PageIndex = i;
						var itemInfo = BusinessCallBack.StocktakingCallBack.Instance.InsertFastStocktaking3 (req);
						itemNew.Master = itemInfo.Master;
						itemNew.Detail.AddRange (itemInfo.Detail);
					}
					// Only the customer id, branch number, flag, master and gathered details carry
					// over to the rest of the method.
					req = itemNew;
				}

				var upFlagDI = AbsUpFlagStatusDI.Create (req.MELROVANCustId);
				// 修改流水号为中心里相同店铺的流水号。
				var sheetNo = upFlagDI.GetMasterDetail(req.Master.SheetNo, "ma_t_fast_stocktaking_master");
				if (!string.IsNullOrWhiteSpace(sheetNo))
				{
					req.Master.SheetNo = sheetNo;
					if (req.Detail != null && req.Detail.Count > 0)
						req.Detail.ForEach(item => item.SheetNo = req.Master.SheetNo);
				}
				// 检查是否是重传单据
				var resultModel = upFlagDI.CheckReCall(req.Master.SheetNo, "ma_t_fast_stocktaking_master");
				if (resultModel != null)
				{
					return CommonDealReturnModel.Fail<MaPrInsertFastStocktakingResp>(rtn, resultModel.StatusNo, resultModel.Message,
																				  new MaPrInsertFastStocktakingResp() { SheetNo = resultModel.Data });
				}

				// 插入盘点数据
				var absDI = AbsStockDI.Create(req.MELROVANCustId);

				// Rows under this sheet number are deleted before the insert so a resend replaces
				// them.
				absDI.Delete1(req.Master.SheetNo, "ma_t_fast_stocktaking_master");
				absDI.Delete1(req.Master.SheetNo, "ma_t_fast_stocktaking_detail");

				absDI.InsertFastStocktakingMaster(req.Master);
				if (req.Detail != null && req.Detail.Count > 0)
					absDI.InsertFastStocktakingDetail(req.Detail);

				rtn = absDI.InsertFastStocktaking(req.Master.SheetNo);
				if(!string.IsNullOrWhiteSpace(req.Flag)) {
					// A "-100" status triggers the background delete of the fast sheet, again
					// sending only its sheet number.
					if (rtn.StatusNo == (-100).ToString ()) {
						Task.Factory.StartNew (() => {
							var item = new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertFastStocktakingReq();
							item.Master = new MaTFastStocktakingMasterReq();
							item.Master.SheetNo = req.Master.SheetNo;
							new DeleteFastStocktaking().GetBossData<MaPrInsertFastStocktakingReq> (item);
						} );
					}
				}

			} catch (Exception ex)
			{
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<MaPrInsertFastStocktakingResp>(rtn, (-9).ToString(), ex.Message, null);
			}

			return rtn;
		}




		#region 业务模版

		/// <summary>
		/// 获取所有模版
		/// </summary>
		public ReturnModel<DataTable> GetTemplateList(BusinessTemplateReq req)
		{
			ReturnModel<DataTable> rtn = new ReturnModel<DataTable>();
			try
			{
				// Only the first table is returned; a null Data or an empty table set throws and
				// comes back as the "-9" failure.
				ReturnModel<DataSet> ds = AbsBusinessTemplateDI.Create(req.MELROVANCustId).GetTemplateList(req);
				return CommonDealReturnModel.Success(rtn, ds.Data.Tables[0], null, 0, "成功");
			}
			catch (Exception ex)
			{
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<DataTable>(rtn, (-9).ToString(), ex.Message, null);
			}
		}


		/// <summary>
		/// 获取门店模板信息
		/// </summary>
		public ReturnModel<DataTable> GetBranchTemplateList(BusinessTemplateReq req)
		{
			ReturnModel<DataTable> rtn = new ReturnModel<DataTable>();
			try
			{
				// Same pattern as GetTemplateList: the first table of the template data is
				// returned with message "成功".
				ReturnModel<DataSet> ds = AbsBusinessTemplateDI.Create(req.MELROVANCustId).GetBranchTemplateList(req);
				return CommonDealReturnModel.Success(rtn, ds.Data.Tables[0], null, 0, "成功");
			}
			catch (Exception ex)
			{
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<DataTable>(rtn, (-9).ToString(), ex.Message, null);
			}
		}


		/// <summary>
		/// 获取门店下的商品
		/// </summary>
		public ReturnModel<DataTable> GetItemTemplateList(BusinessTemplateReq req)
		{
			ReturnModel<DataTable> rtn = new ReturnModel<DataTable>();
			try
			{
				// Same first-table pattern, here for the item template list.
				ReturnModel<DataSet> ds = AbsBusinessTemplateDI.Create(req.MELROVANCustId).GetItemTemplateList(req);
				return CommonDealReturnModel.Success(rtn, ds.Data.Tables[0], null, 0, "成功");
			}
			catch (Exception ex)
			{
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<DataTable>(rtn, (-9).ToString(), ex.Message, null);
			}
		}
		#endregion


		#region 门店区域信息

		/// <summary>
		/// 添加门店区域
		/// </summary>
		public ReturnModel<BranchInfoAreaDTO> InsertBranchArea(BranchInfoAreaReq req)
		{
			var rtn = new ReturnModel<BranchInfoAreaDTO>();
			try
			{
				// The data layer's ReturnModel is passed back as it is, so its status and message
				// reach the caller unchanged; rtn is used only if an exception is thrown.
				return AbsBranchAreaDI.Create(req.MELROVANCustId).InsertBranchArea(req);
			}
			catch (Exception ex)
			{
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<BranchInfoAreaDTO>(rtn, (-9).ToString(), ex.Message, null);
			}
		}


		/// <summary>
		/// 获取门店区域
		/// </summary>
		public ReturnModel<DataTable> GetBranchAreaList(BranchInfoAreaReq req)
		{
			ReturnModel<DataTable> rtn = new ReturnModel<DataTable>();
			try
			{
				// The first table of the area data becomes the success payload.
				ReturnModel<DataSet> ds = AbsBranchAreaDI.Create(req.MELROVANCustId).GetBranchAreaList(req);
				return CommonDealReturnModel.Success(rtn, ds.Data.Tables[0], null, 0, "成功");
			}
			catch (Exception ex)
			{
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<DataTable>(rtn, (-9).ToString(), ex.Message, null);
			}
		}


		/// <summary>
		/// 获取门店下的详细区域
		/// </summary>
		public ReturnModel<DataTable> GetBranchAreaDetail(BranchInfoAreaReq req)
		{
			ReturnModel<DataTable> rtn = new ReturnModel<DataTable>();
			try
			{
				// Same first-table pattern, for the area detail query.
				ReturnModel<DataSet> ds = AbsBranchAreaDI.Create(req.MELROVANCustId).GetBranchAreaDetail(req);
				return CommonDealReturnModel.Success(rtn, ds.Data.Tables[0], null, 0, "成功");
			}
			catch (Exception ex)
			{
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<DataTable>(rtn, (-9).ToString(), ex.Message, null);
			}
		}

		#endregion

		/// <summary>
		/// 获取生鲜称重要货单列表
		/// </summary>
		public ReturnModel<DataTable> GetFreashPrBillWavelist(FreashPrBillWaveReq req)
		{
			ReturnModel<DataTable> rtn = new ReturnModel<DataTable>();
			try
			{
				// The first table of the wave list becomes the success payload; a missing table
				// surfaces as "-9".
				ReturnModel<DataSet> ds = AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetFreashPrBillWavelist(req);
				return CommonDealReturnModel.Success(rtn, ds.Data.Tables[0], null, 0, "成功");
			}
			catch (Exception ex)
			{
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<DataTable>(rtn, (-9).ToString(), ex.Message, null);
			}
		}


		/// <summary>
		/// 获取生鲜称重要货单详细
		/// </summary>
		public ReturnModel<DataTable> GetFreashPrBillWaveDetail(FreashPrBillWaveReq req)
		{
			ReturnModel<DataTable> rtn = new ReturnModel<DataTable>();
			try
			{
				// Same first-table pattern, for the wave detail query.
				ReturnModel<DataSet> ds = AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetFreashPrBillWaveDetail(req);
				return CommonDealReturnModel.Success(rtn, ds.Data.Tables[0], null, 0, "成功");
			}
			catch (Exception ex)
			{
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<DataTable>(rtn, (-9).ToString(), ex.Message, null);
			}


		}


		/// <summary>
		/// 添加生鲜称重要货单
		/// </summary>
		public ReturnModel<FreashPrBillWaveDTO> InsertFreashPrBillWave(FreashPrBillWaveReq req)
		{
			try
			{
				// The data layer's result is returned directly; the failure model is created only
				// in the catch block.
				return AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).InsertFreashPrBillWave(req);
			}
			catch (Exception ex)
			{
				var rtn = new ReturnModel<FreashPrBillWaveDTO>();
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<FreashPrBillWaveDTO>(rtn, (-9).ToString(), ex.Message, null);
			}

		}


		/// <summary>
		/// 修改生鲜称重要货单时检查申请单是否有修改
		/// </summary>
		public ReturnModel<JObject> GetfreashPrBillCheckNewRequestBill(FreashPrBillWaveReq req)
		{
			ReturnModel<JObject> rtn = new ReturnModel<JObject>();
			try
			{
				ReturnModel<DataSet> ds = AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetfreashPrBillCheckNewRequestBill(req);
				// The first table is handed to JsonHelper.FirstOrDefaultToJObject, so the caller
				// gets one JObject rather than a table.
				return CommonDealReturnModel.Success(rtn,JsonHelper.FirstOrDefaultToJObject(ds.Data.Tables[0]), null, 0, "成功");
			}
			catch (Exception ex)
			{
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<JObject>(rtn, (-9).ToString(), ex.Message, null);
			}
		}


		/// <summary>
		/// 添加生鲜称重要货申请单
		/// </summary>
		public ReturnModel<List<FreashBillWaveDTO>> GetfreashPrBillAddNewRequestBill(FreashPrBillWaveReq req)
		{
			try
			{
				// Returned directly like InsertFreashPrBillWave; the list of DTOs comes from the
				// data layer.
				return AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetfreashPrBillAddNewRequestBill(req);
			}
			catch (Exception ex)
			{
				// Created only on failure, to carry the "-9" status and the exception message.
				var rtn = new ReturnModel<List<FreashBillWaveDTO>>();
				LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
				return CommonDealReturnModel.Fail<List<FreashBillWaveDTO>>(rtn, (-9).ToString(), ex.Message, null);
			}

		}
	}
}

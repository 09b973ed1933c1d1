/*
 * Provides operator lookups for the merchant assistant layer through an AbsOperatorDI instance
 * chosen by the request's MELROVANCustId. GetList returns the data layer's typed ReturnModel as it
 * is. The other two methods serialize the first table of the returned data set to JSON, parse it
 * back into a JSON array, and wrap it with the SuccessResult chain. Exceptions go, with the model
 * by ref, to DBHelper.Instance.ResultException, and that model is returned.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Data.MerchantAssistant.OperatorDI;


namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
	public class MaPrGetOperGrantCore
	{
		/// <summary>
		/// Single shared instance, created on first access through Instance and reused afterwards.
		/// </summary>
		private static MaPrGetOperGrantCore instanse;

		public static MaPrGetOperGrantCore Instance
		{
			get
			{
				if (instanse == null)
				{
					instanse = new MaPrGetOperGrantCore();
				}
				return instanse;
			}
		}

		public ReturnModel<List<MaPrGetOperGrantResp>> GetList(MaPrGetOperGrantReq req)
		{
			ReturnModel<List<MaPrGetOperGrantResp>> returnModel = new ReturnModel<List<MaPrGetOperGrantResp>>() { Data = new List<MaPrGetOperGrantResp>() };
			try
			{
				// The data layer's model replaces the preset one, so the empty list remains only
				// when this call throws.
				return returnModel = AbsOperatorDI.Create(req.MELROVANCustId).GetOperGrant(req.BranchNo, req.AppVersion);
			}
			catch (Exception ex)
			{
				DBHelper.Instance.ResultException(ref returnModel, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
				return returnModel;
			}
		}
		public ReturnModel<object> GetOperBatchSum(GetOperBatchSumReq req)
		{
			ReturnModel<object> returnModel = new ReturnModel<object>() { Data = new List<object>() };
			try
			{
				//对读取数据进行转换
				string jsonStr = JsonConvert.SerializeObject(AbsOperatorDI.Create(req.MELROVANCustId).GetOperBatchSum(req.BranchId, req.OperDate, req.OperId).Data.Tables[0]);

				object DataObj = JsonConvert.DeserializeObject(jsonStr);

				// Here the class and method names are passed to SuccessResult4, where the item
				// lookups pass empty strings.
				var r = returnModel.SuccessResult1()
							.SuccessResult2(DataObj)
							.SuccessResult3("成功")
							.SuccessResult4(this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name)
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
		/// Passes req.ShowAll through unchanged together with the branch and operator ids.
		/// </summary>
		public ReturnModel<object> GetOperBatchsumCashierList(GetOperBatchsumCashierListReq req)
		{
			ReturnModel<object> returnModel = new ReturnModel<object>() { Data = new List<object>() };
			try
			{
				//对读取数据进行转换
				string jsonStr = JsonConvert.SerializeObject(AbsOperatorDI.Create(req.MELROVANCustId).GetOperBatchsumCashierList(req.BranchId, req.OperId, req.ShowAll).Data.Tables[0]);

				object DataObj = JsonConvert.DeserializeObject(jsonStr);

				var r = returnModel.SuccessResult1()
							.SuccessResult2(DataObj)
							.SuccessResult3("成功")
							.SuccessResult4(this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name)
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

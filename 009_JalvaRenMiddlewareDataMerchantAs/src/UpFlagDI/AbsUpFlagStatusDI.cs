using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using JalvaRen.Middleware.REST.Util.Enum;

namespace JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI
{
    /// <summary>
    /// Upload-state checks of the mobile staging sheets (the UpFlag column: Y done, N not, N1 uploaded, N2 upload failed, W waiting, P uploading) and the stored status messages of sheets. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsUpFlagStatusDI : DeleteBaseDI
    {
        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsUpFlagStatusDI Create(string CustId)
        {
            AbsUpFlagStatusDI di = null;
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new UpFlagStatusXWZXDI(CustId);
            }
            else
            {
                di = new UpFlagStatusDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// Table and column names are concatenated into the SQL, so they may hold only word
        /// characters, dots and square brackets.
        /// </summary>
        private static string CheckName(string name)
        {
            if (string.IsNullOrEmpty(name) || !Regex.IsMatch(name, @"^[\w\.\[\]]+$"))
            {
                throw new Exception("invalid name:" + name);
            }
            return name;
        }

        /// <summary>
        /// Upload state of the staging master row of sheetNo in tableName, or null when no row is
        /// stored.
        /// </summary>
        public UpFlagStatusResp GetUpFlagStatus(string sheetNo, string tableName)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            return GetDBHelper().GetModel<UpFlagStatusResp>(ProcessRMType.SQL, "select top 1 UpFlag,Memo from " + CheckName(tableName) + " where SheetNo=@SheetNo", pars);
        }

        /// <summary>
        /// 防止单据重复提交：返回 null 时可以（重新）写入单据；
        /// 单据已上传(Y/N1)时返回成功和已有单号，正在上传(W/P)时返回失败，调用方都不再写入。
        /// </summary>
        public ReturnModel<string> CheckReCall(string sheetNo, string tableName)
        {
            var status = GetUpFlagStatus(sheetNo, tableName);
            if (status == null)
            {
                return null;
            }
            var upFlag = (status.UpFlag ?? "").Trim();
            var result = new ReturnModel<string>();
            if (upFlag == "Y" || upFlag == "N1")
            {
                return CommonDealReturnModel.Success(result, sheetNo, msg: string.IsNullOrWhiteSpace(status.Memo) ? "单据已上传" : status.Memo);
            }
            if (upFlag == "W" || upFlag == "P")
            {
                return CommonDealReturnModel.Fail(result, ((int)ReturnEnum.ThrowException).ToString(), "单据正在上传，请稍后再试", sheetNo);
            }
            return null;
        }

        /// <summary>
        /// 重复提交的单据：返回以 sheetNo 为凭证号(VoucherNo)已保存的单号，没有时返回 null
        /// </summary>
        public string GetMasterDetail(string sheetNo, string tableName)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            var rm = GetDBHelper().Query(ProcessRMType.SQL, "select top 1 SheetNo from " + CheckName(tableName) + " where VoucherNo=@SheetNo and SheetNo<>@SheetNo", pars);
            return string.IsNullOrWhiteSpace(rm?.Data) ? null : rm.Data;
        }

        /// <summary>
        /// True when tableName holds a row whose column equals value.
        /// </summary>
        public bool IsExistData(string tableName, string column, object value)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Value", Value = value },
            };
            var rm = GetDBHelper().Query(ProcessRMType.SQL, "select count(1) from " + CheckName(tableName) + " where " + CheckName(column) + "=@Value", pars);
            int count;
            return int.TryParse(rm?.Data, out count) && count > 0;
        }

        /// <summary>
        /// 保存单据的处理结果（ma_t_order_state_result，每单一行）
        /// </summary>
        public ReturnModel<string> UpdateOrderStateResult(string sheetNo, string msg)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
                new DbPars() { SqlDbType = SqlDbType.NVarChar, Size = 4000, ParameterName = "@Msg", Value = msg ?? "" },
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, @"delete from [ma_t_order_state_result] where SheetNo=@SheetNo;
                      insert into [ma_t_order_state_result] ([SheetNo],[Msg],[UpdateTime]) values (@SheetNo,@Msg,getdate())", pars);
        }

        /// <summary>
        /// 查询单据的处理结果：有结果时成功并带回单号，消息为保存的结果；没有时失败
        /// </summary>
        public ReturnModel<MaPrInsertStocktakingResp> GetOrderStateResult(OrderStateReq req)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
            };
            var state = GetDBHelper().GetModel<OrderStatesResult>(ProcessRMType.SQL, "select top 1 SheetNo,Msg,UpdateTime from [ma_t_order_state_result] where SheetNo=@SheetNo", pars);
            var result = new ReturnModel<MaPrInsertStocktakingResp>();
            if (state == null)
            {
                return CommonDealReturnModel.Fail(result, ((int)ReturnEnum.ReturnEmptyRecord).ToString(), "未找到单据处理结果", null);
            }
            return CommonDealReturnModel.Success(result, new MaPrInsertStocktakingResp() { SheetNo = state.SheetNo }, msg: state.Msg);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class UpFlagStatusDefaultDI : AbsUpFlagStatusDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class UpFlagStatusXWZXDI : AbsUpFlagStatusDI
    {
        public string CustId { get; set; }
        public UpFlagStatusXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}

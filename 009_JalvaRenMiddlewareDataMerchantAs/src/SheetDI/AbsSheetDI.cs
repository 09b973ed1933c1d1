using System.Collections.Generic;
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SheetDI
{
    public class AbsSheetDI
    {
        /// <summary>
        /// 获取统一数据抓取实现器工厂，根据产品编码创建不同的SheetDI，如果没有定制则返回的是默认版
        /// </summary>
        /// <param name="CustId">四位数的CustId</param>
        public static AbsSheetDI Create(string CustId)
        {
            // Code 15 needs a CustId to build its connection; the other editions ignore it.
            AbsSheetDI baseSalesDI = null;
            //根据产品编码匹配有特殊DI的定制版本，匹配不到的使用默认的数据处理器
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {

            case "15":
                baseSalesDI = new SheetXWZXDI(CustId);
                break;

            case "9":
            case "2":
            case "27":
            case "10":
            case "5":
            case "24":
                baseSalesDI = new SheetYSandZYDI();
                break;

            default:
                baseSalesDI = new SheetDefaultDI();
                break;
            }
            return baseSalesDI;
        }

        /// <summary>
        /// Returns null in this class, so a direct instance fails on any query. Create always
        /// returns a subclass.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }

        public ReturnModel<List<MaPrDsSheetListResp>> DsSheetList(string asOperno, string asFrom, string asTo)
        {
            // Null or whitespace inputs become "", so the procedure receives empty strings instead
            // of NULL.
            DbPars[] dbPars =
            {
                new DbPars {SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@as_operno", Value = string.IsNullOrWhiteSpace(asOperno) ? "" : asOperno},
                new DbPars {SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@as_from", Value = string.IsNullOrWhiteSpace(asFrom) ? "" : asFrom},
                new DbPars {SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@as_to", Value = string.IsNullOrWhiteSpace(asTo) ?  "" : asTo},
            };
            return GetDBHelper().GetRMList<MaPrDsSheetListResp>(ProcessRMType.SqlStore, "ma_pr_ds_sheet_list", dbPars);
        }

        /// <summary>
        /// 对[单据表ma_sheet_m]中的单据进行删除操作
        /// </summary>
        /// <param name="sheettype">单据类型(1$ and a.sheet_type='1') --单据类型
        /// (2$ and a.sheet_type in ('51','52','53','54'))--调价单
        /// (3$ and a.sheet_type='50')--年底盘点单
        /// (4$ and a.sheet_type='64') --报溢
        /// (5$ and a.sheet_type='65') --报损
        /// (6$ and a.sheet_type in ('21','10','12')) --门店验货单
        /// (7$ and a.sheet_type='16')  --有关商品收货
        /// (8$ and a.sheet_type='11')--无关商品收货
        /// (9$ and a.sheet_type in ('31','35'))--有关商品退货
        /// (10$ and a.sheet_type in ('20','30','60','32','34'))--无关商品退货
        /// (12$ and a.sheet_type in ('1','71')) --订单
        /// (13$and (a.sheet_type in('83','82') or a.sheet_type like '84%')) ---盘点单
        /// (14$ and a.sheet_type in('85','87'))--组合拆分单
        /// (15$ and a.sheet_type in('3','8')) --移仓
        /// (16$ and a.sheet_type in('4','94')) --调整
        /// (17$ and a.sheet_type in('55'))--烟酒采购单
        /// (18$ and a.sheet_type in('56'))--进销存采购单
        /// (19$ and a.sheet_type in('76'))--调拨单
        /// </param>
        /// <param name="sheetno">单据内码</param>
        /// <param name="operId">员工编号</param>
        public virtual ReturnModel<MaPrSheetDeleteResp> SheetDelete(string sheettype, string sheetno, string operId)
        {
            DbPars[] dbPars =
            {
                new DbPars {SqlDbType = SqlDbType.VarChar, ParameterName = "@sheettype", Value = string.IsNullOrWhiteSpace(sheettype) ? "" : sheettype},
                new DbPars {SqlDbType = SqlDbType.VarChar, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheetno) ? "" : sheetno},
            };
            return GetDBHelper().GetRM<MaPrSheetDeleteResp>("ma_pr_sheet_delete", dbPars);
        }


    }
}

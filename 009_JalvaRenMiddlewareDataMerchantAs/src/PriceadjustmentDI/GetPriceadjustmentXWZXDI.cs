/*
 * Inserts one price-adjustment detail row into ma_t_priceadjustment_detail over a database
 * connection chosen by customer id. It overrides GetDBHelper and InsertPriceadjustmentDetail. The
 * insert builds fixed parameterized SQL and maps twenty request fields to twenty VarChar
 * parameters, replacing blank values with defaults. It then runs the statement through the helper,
 * so each insert first resolves the customer's connection.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Data.MerchantAssistant.PriceadjustmentDI
{
    public class GetPriceadjustmentXWZXDI: AbsGetPriceadjustmentDI
    {
        /// <summary>
        /// Key passed to MELROVANConnHelper.Create. It can be set after construction, and
        /// GetDBHelper reads the current value on each call, so changing it sends later inserts to
        /// another connection.
        /// </summary>
        public String CustId { get; set; }
        public GetPriceadjustmentXWZXDI(String CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // Nothing is cached: every call creates a new connection helper and a new AbsHelper
            // from the connection string that CustId maps to at that moment.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }

        /// <summary>
        /// req must not be null, because every field is read while the parameters are built, and a
        /// null req throws NullReferenceException before any SQL runs. The result is whatever
        /// ProcessRM reports for the insert.
        /// </summary>
        public override ReturnModel<string> InsertPriceadjustmentDetail(MaTPriceadjustmentDetailReq req)
        {
            StringBuilder str = new StringBuilder();
            // The column list and the VALUES placeholders are in the same order, and each
            // placeholder name must match a DbPars ParameterName exactly. Adding a column
            // therefore takes three matching edits: a column, a placeholder and a DbPars entry.
            // Values travel only as parameters and are never joined into the SQL text.
            str.Append(@"
INSERT INTO  ma_t_priceadjustment_detail 
           ([FlowId]
           ,[SheetNo]
           ,[ItemId]
           ,[ItemSubno]
           ,[UnitNo]
           ,[UnitFactor]
           ,[OldPurchasePrice]
           ,[NewPurchasePrice]
           ,[OldRetailPrice]
           ,[NewRetailPrice]
           ,[OldSalesPrice]
           ,[NewSalesPrice]
           ,[OldVipPrice]
           ,[NewVipPrice]
           ,[OldVipPrice2]
           ,[NewVipPrice2]
           ,[OldVipPrice3]
           ,[NewVipPrice3]
           ,[OldDeliveryPrice]
           ,[NewDeliveryPrice])
     VALUES
           (@FlowId,
           @SheetNo,
           @ItemId, 
           @ItemSubno, 
           @UnitNo, 
           @UnitFactor,
           @OldPurchasePrice,
           @NewPurchasePrice, 
           @OldRetailPrice, 
           @NewRetailPrice,
           @OldSalesPrice,
           @NewSalesPrice, 
           @OldVipPrice, 
           @NewVipPrice, 
           @OldVipPrice2,
           @NewVipPrice2, 
           @OldVipPrice3, 
           @NewVipPrice3, 
           @OldDeliveryPrice,
           @NewDeliveryPrice
            )
");
            // Blank input gets a default: FlowId, UnitFactor and every price fall back to "0" when
            // null, empty or whitespace, and SheetNo, ItemId, ItemSubno and UnitNo fall back to
            // "". For example, NewVipPrice "   " becomes "0", while OldRetailPrice "12.50" passes
            // as "12.50". A non-blank value is passed unchanged, so " 5" keeps its leading space.
            DbPars[] pars = new DbPars[] {
                new DbPars()
                {
                     // Every parameter is VarChar with size 500, so prices and the unit factor are
                     // sent as strings whatever type the columns have. A non-numeric string such
                     // as "abc" is not caught here and is left to the database when the row is
                     // written.
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@FlowId",
                    Value = string.IsNullOrWhiteSpace(req.FlowId)? "0": req.FlowId
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@SheetNo",
                    Value = string.IsNullOrWhiteSpace(req.SheetNo)? "": req.SheetNo
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@ItemId",
                    Value = string.IsNullOrWhiteSpace(req.ItemId)? "": req.ItemId
                },
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@ItemSubno",
                    Value = string.IsNullOrWhiteSpace(req.ItemSubno)? "": req.ItemSubno
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@UnitNo",
                    Value = string.IsNullOrWhiteSpace(req.UnitNo)? "": req.UnitNo
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@UnitFactor",
                    Value = string.IsNullOrWhiteSpace(req.UnitFactor)? "0": req.UnitFactor
                },
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@OldPurchasePrice",
                    Value = string.IsNullOrWhiteSpace(req.OldPurchasePrice)? "0": req.OldPurchasePrice
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@NewPurchasePrice",
                    Value = string.IsNullOrWhiteSpace(req.NewPurchasePrice)? "0": req.NewPurchasePrice
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@OldRetailPrice",
                    Value = string.IsNullOrWhiteSpace(req.OldRetailPrice)? "0": req.OldRetailPrice
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@NewRetailPrice",
                    Value = string.IsNullOrWhiteSpace(req.NewRetailPrice)? "0": req.NewRetailPrice
                },
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@OldSalesPrice",
                    Value = string.IsNullOrWhiteSpace(req.OldSalesPrice)? "0": req.OldSalesPrice
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@NewSalesPrice",
                    Value = string.IsNullOrWhiteSpace(req.NewSalesPrice)? "0": req.NewSalesPrice
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@OldVipPrice",
                    Value = string.IsNullOrWhiteSpace(req.OldVipPrice)? "0": req.OldVipPrice
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@NewVipPrice",
                    Value = string.IsNullOrWhiteSpace(req.NewVipPrice)? "0": req.NewVipPrice
                },
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@OldVipPrice2",
                    Value = string.IsNullOrWhiteSpace(req.OldVipPrice2)? "0": req.OldVipPrice2
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@NewVipPrice2",
                    Value = string.IsNullOrWhiteSpace(req.NewVipPrice2)? "0": req.NewVipPrice2
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@OldVipPrice3",
                    Value = string.IsNullOrWhiteSpace(req.OldVipPrice3)? "0": req.OldVipPrice3
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@NewVipPrice3",
                    Value = string.IsNullOrWhiteSpace(req.NewVipPrice3)? "0": req.NewVipPrice3
                },
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@OldDeliveryPrice",
                    Value = string.IsNullOrWhiteSpace(req.OldDeliveryPrice)? "0": req.OldDeliveryPrice
                } ,
                new DbPars()
                {
                     SqlDbType = System.Data.SqlDbType.VarChar,
                    Size=500,
                    ParameterName ="@NewDeliveryPrice",
                    Value = string.IsNullOrWhiteSpace(req.NewDeliveryPrice)? "0": req.NewDeliveryPrice
                },

            };
            // The text runs as an ad-hoc statement (ProcessRMType.SQL), not by stored-procedure
            // name as the payable-list queries do with SqlStore.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, str.ToString(), pars);
        }
    }
}

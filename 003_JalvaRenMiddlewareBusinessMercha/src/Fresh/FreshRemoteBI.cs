/*
 * Exposes FreshBI's Freash bill operations through one shared FreshRemoteBI object whose LogSource
 * is preset to "Remote". Each public method hands its request object unchanged to the same-named
 * FreshBI method through base and returns that method's ReturnModel as is. All querying, inserting
 * and updating therefore happens in FreshBI. The only state kept here is the shared instance and
 * LogSource.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using System.Data;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Fresh
{
  public  class FreshRemoteBI: FreshBI
    {
        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static FreshRemoteBI instanse;

        /// <summary>
        /// The first read creates the object and stores it, and every later read returns that same
        /// stored object.
        /// </summary>
        public static FreshRemoteBI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new FreshRemoteBI();
                }
                return instanse;
            }
        }

        /// <summary>
        /// Starts as "Remote" for each new object; being virtual, a subclass can supply a different
        /// value.
        /// </summary>
        public virtual string LogSource { get; set; } = "Remote";

        /// <summary>
        /// These methods are declared without override, so each hides any same-named FreshBI
        /// member. The base version runs whether the object is reached as FreshRemoteBI or as
        /// FreshBI, and nothing is added or checked here.
        /// </summary>
        public ReturnModel<object> GetFreashPrBill(GetFreashPrBillReq req)
        {
            return base.GetFreashPrBill(req);
        }

        public ReturnModel<object> GetFreashPrBillBranch(GetFreashPrBillBranchReq req)
        {
            return base.GetFreashPrBillBranch(req);
        }

        public ReturnModel<object> GetFreashPrBillStatus(GetFreashPrBillStatusReq req)
        {
            return base.GetFreashPrBillStatus(req);
        }

        /// <summary>
        /// Takes the same request type, UpdateFreashPrBillSystemSetReq, as
        /// UpdateFreashPrBillSystemSet below.
        /// </summary>
        public ReturnModel<object> GetFreashPrBillSystemSet(UpdateFreashPrBillSystemSetReq req)
        {
            return base.GetFreashPrBillSystemSet(req);
        }

        public ReturnModel<object> UpdateFreashPrBillSystemSet(UpdateFreashPrBillSystemSetReq req)
        {
            return base.UpdateFreashPrBillSystemSet(req);
        }
      
        /// <summary>
        /// Unlike its neighbours, this returns the base call's result typed as
        /// ReturnModel&lt;DataSet&gt; rather than ReturnModel&lt;object&gt;.
        /// </summary>
        public ReturnModel<DataSet> RunErpProcedureCommonFunc(RunErpProcedureCommonFuncReq req)
        {
            return base.RunErpProcedureCommonFunc(req);
        }      
        
        public ReturnModel<object> GetFreashPrBillPsBranch(GetFreashPrBillPsBranchReq req)
        {
            return base.GetFreashPrBillPsBranch(req);
        }

        public ReturnModel<object> GetFreashPrBillPrDetail(GetFreashPrBillPrDetailReq req)
        {
            return base.GetFreashPrBillPrDetail(req);
        }

        public ReturnModel<object> InsertFreashPrBillPrDetail(InsertFreashPrBillPrDetailReq req)
        {
            return base.InsertFreashPrBillPrDetail(req);
        }

        public ReturnModel<object> GetFreashPrBillPiDetail(GetFreashPrBillPiDetailReq req)
        {
            return base.GetFreashPrBillPiDetail(req);
        }

        public ReturnModel<object> InsertFreashPrBillPiDetail(InsertFreashPrBillPiDetailReq req)
        {
            return base.InsertFreashPrBillPiDetail(req);
        }

        public ReturnModel<object> UpdateFreashPrBillBranchDetail(UpdateFreashPrBillBranchDetailReq req)
        {
            return base.UpdateFreashPrBillBranchDetail(req);
        }

        public ReturnModel<object> GetFreashPrBillPsDetail(GetFreashPrBillPsDetailReq req)
        {
            return base.GetFreashPrBillPsDetail(req);
        }

        public ReturnModel<object> GetFreashPrBillPurchaseBill(GetFreashPrBillPurchaseBillReq req)
        {
            return base.GetFreashPrBillPurchaseBill(req);
        }

        public ReturnModel<object> GetFreashPrBillPurchaseOrder(GetFreashPrBillPurchaseOrderReq req)
        {
            return base.GetFreashPrBillPurchaseOrder(req);
        }

        public ReturnModel<object> GetFreashPrBillPipsOrder(GetFreashPrBillPipsOrderReq req)
        {
            return base.GetFreashPrBillPipsOrder(req);
        }

        public ReturnModel<object> InsertFreashPrBillPr(InsertFreashPrBillPrReq req)
        {
            return base.InsertFreashPrBillPr(req);
        }

        public ReturnModel<object> InsertFreashPrBillPips(InsertFreashPrBillPipsReq req)
        {
            return base.InsertFreashPrBillPips(req);
        }

        public ReturnModel<object> GetFreashPrBillCpReport(GetFreashPrBillCpReportReq req)
        {
            return base.GetFreashPrBillCpReport(req);
        }

        public ReturnModel<object> UpdateFreashPrBillStatus(UpdateFreashPrBillStatusReq req)
        {
            return base.UpdateFreashPrBillStatus(req);
        }

        public ReturnModel<object> GetFreashPrBillCpReportList(GetFreashPrBillCpReportListReq req)
        {
            return base.GetFreashPrBillCpReportList(req);
        }        

        /// <summary>
        /// As with every method here, req is passed on exactly as given, so a null request reaches
        /// FreshBI unchanged.
        /// </summary>
        public ReturnModel<object> GetFreashPrBillCpReportBill(GetFreashPrBillCpReportBillReq req)
        {
            return base.GetFreashPrBillCpReportBill(req);
        }
    }
}

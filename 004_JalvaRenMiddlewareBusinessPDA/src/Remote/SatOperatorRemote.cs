/*
 * Serves operator data through two entry points. GetList checks the signature and then picks one
 * of two data-layer queries based on the configured product code, passing row_version and
 * branch_no to either. GetSatOperator hands the whole request to the data layer to fetch a single
 * operator. Both convert their ReturnModel into a Stream through the inherited Result, including
 * on exceptions.
 */
using System;
using System.IO;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// Returns operators for a branch after a signature check.
    /// </summary>
    public class SatOperatorRemote : BaseBLL
    {
        public Stream GetList(SatOperatorRequest req)
        {
            ReturnModel<System.Collections.Generic.List<SatOperator>> result = new ReturnModel<System.Collections.Generic.List<SatOperator>>()
            {
                Data = new System.Collections.Generic.List<SatOperator>()
            };
            try
            {
                // A mismatch returns the initial empty list with Success false before any
                // configuration is read.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }

                // The product code is read from the current system settings on every call, so
                // changing it takes effect on the next request.
                switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
                {
                    case "18":
                    case "4":
                    case "19":
                    case "21":
                    case "29":
                        // The five codes listed share the Dwt query; adding a product to this
                        // route means adding a case label here.
                        result = new JalvaRen.Middleware.Data.PDA.SatOperator().GetForDwtListByPage(req.row_version, req.branch_no);
                        break;
                    default:
                        // Every other code, including one absent from the list, falls back to the
                        // plain query with the same arguments.
                        result = new JalvaRen.Middleware.Data.PDA.SatOperator().GetListByPage(req.row_version, req.branch_no);
                        break;
                }

                return Result(result);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod()
                .Name);

                return Result(result);
            }
        }

        /// <summary>
        /// 获取操作员信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSatOperator(SatOperatorRequest1 req)
        {
            // Data is left unset here, so if the data call throws, the exception path serializes a
            // result whose Data is still its default.
            ReturnModel<SatOperator> result = new ReturnModel<SatOperator>();
            try
            {
                // This method goes straight to the data layer with the full request; no signature
                // comparison is made first.
                result = new JalvaRen.Middleware.Data.PDA.SatOperator().GetSatOperator(req);

                return Result(result);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod()
                .Name);

                return Result(result);
            }
        }
    }
}

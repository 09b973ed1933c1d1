/*
 * Forwards updates and lookups of a service record keyed by WyType to the data layer. Update
 * serializes the data layer's return model into a Stream, while GetModel returns the model object
 * itself. Neither method builds an error model, so exceptions reach the caller.
 */
using System;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Business.PDA.Base;
using System.IO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class PosTWsSeverinfoRemote : AccessTokenBaseBLL
    {
        public Stream Update(string LinkUrl, string WyType)
        {
            try
            {
                // LinkUrl and WyType are passed through unchanged, and the data layer decides the
                // Success and Message values.
                ReturnModel<string> rtnVal = new JalvaRen.Middleware.Data.PDA.PosTWsSeverinfo().Update(LinkUrl,WyType);
                return Result(rtnVal);
            }
            catch (Exception ex)
            {                
                throw ex;
            }
        }

        public Model.PDA.PosTWsSeverinfo GetModel(string WyType) 
        {
            try
            {
                // GetModel returns the model object directly instead of a Stream.
                return new JalvaRen.Middleware.Data.PDA.PosTWsSeverinfo().GetModel(WyType);
            }
            catch (Exception ex)
            {                
                throw ex;
            }

        }
    }
}

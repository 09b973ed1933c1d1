/*
 * Reads and writes the PDA REST service address configuration held by the PdaRestfulConfig data
 * class. Reads come in two shapes: the data layer's ReturnModel as is, or a DalvevioResult whose
 * data is the configuration serialized to JSON. UpdateOrInsert reads first and then chooses
 * between adding and updating.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using PdaRestfulConfigDal = JalvaRen.Middleware.Data.PDA.PdaRestfulConfig;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Reflection;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class PdaRestfulConfigRemote : AccessTokenBaseBLL
    {
        public Stream GetPDAServiceIPAndPort()
        {
            var model = new ReturnModel<PdaRestfulConfig>() {Data = new PdaRestfulConfig()};
            try
            {
                // The prepared envelope is replaced, so the client sees exactly what
                // GetPdaRestfulConfig returned, including a null Data when no record exists.
                model = new PdaRestfulConfigDal().GetPdaRestfulConfig();
                return Result(model);
            }
            catch (Exception ex)
            {
                ResultException(ref model, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(model);
            }
        }

        public Stream GetPDAServiceIPAndPort2(PDAServiceRequest req)
        {
            // Uses the DalvevioResult envelope, and the address travels as a JSON string inside
            // data rather than as an object.
            DalvevioResult<String> model = new DalvevioResult<String>() { data = "" };
            try
            {
                var result= new PdaRestfulConfigDal().GetPdaRestfulConfig();
                if (result.Success)
                {
                    // result.Data is serialized even when it is null, which puts the JSON text
                    // null into the data string.
                    model.Success(JsonConvert.SerializeObject(result.Data));
                }
                else
                {
                    model.msg = result.Message;
                    // On a failed read, the client gets the data layer's own message together with
                    // the code "0002" instead of a serialized configuration.
                    model.Error("0002");
                }
                return Result(model);
            }
            catch (Exception ex)
            {
                // Unlike the other methods here, this catch only logs and does not call
                // ResultException. model is returned in whatever state it had reached.
                LogWriter.Current.WriteText(AllowLogType.Pda, "GetPDAServiceIPAndPort2", "Message:" + ex.Message + ",StackTrace:" + ex.StackTrace + "");
                return Result(model);
            }
        }

        public Stream UpdateOrInsert(PdaRestfulConfigRequest req)
        {
            var model =new ReturnModel<string>() {Data = ""};
            try
            {
                var result= new PdaRestfulConfigDal().GetPdaRestfulConfig();
                // Both conditions are required. A failed read (Success false) falls through to
                // Update, so Add runs only when the read worked and found no record.
                if (result.Success&&result.Data==null)
                {
                    return Add(req);
                }
                model = new PdaRestfulConfigDal().Update(req);
                return Result(model);
            }
            catch (Exception ex)
            {
                ResultException(ref model, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(model);
            }
        }
        /// <summary>
        /// Add is also public on its own, so calling it directly inserts without the existence
        /// check that UpdateOrInsert makes.
        /// </summary>
        public Stream Add(PdaRestfulConfigRequest req)
        {
            var model = new ReturnModel<string>() { Data = "" };
            try
            {
                model = new PdaRestfulConfigDal().Add(req);
                return Result(model);
            }
            catch (Exception ex)
            {
                ResultException(ref model, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(model);
            }
        }
    }
}

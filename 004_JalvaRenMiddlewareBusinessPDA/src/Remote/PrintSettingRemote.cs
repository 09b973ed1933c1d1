/*
 * Fetches three kinds of QR-code print settings for a signed request. Each method recomputes the
 * signature and compares it with req.sig. On a match it builds a request object from the inherited
 * branchKey and calls GetBossData(req). On success the returned string is sent back verbatim as
 * UTF-8 bytes in a MemoryStream, not wrapped in a ReturnModel. A signature mismatch or an
 * exception is instead serialized through Result, so callers receive two different body shapes.
 * The three methods differ only in which request class is built and in the Data type of their
 * error model.
 */
using System;
using System.Text;
using JalvaRen.Middleware.Business.PDA.Base;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class PrintSettingRemote : BaseBLL
    {
        /// <summary>
        /// 获取自行选购生成二维码打印设置
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPrintSettingSelfBuy(JalvaRen.Middleware.Model.PDA.RequestDTO.PrintTmpSettingRequest req)
        {
            // Data here is a new object, unlike the empty strings in the other two methods. It
            // appears only in failure responses, because the success path never uses rtnVal.
            JalvaRen.Middleware.REST.Util.ReturnModel<object> rtnVal = new JalvaRen.Middleware.REST.Util.ReturnModel<object>
            {
                Data = new object()
            };
            try
            {
                //  验证签名
                string sig = JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req);
                // A mismatch returns a serialized ReturnModel with Success false and never
                // contacts the upstream service.
                if (sig != req.sig)
                {
                    rtnVal.Message = "签名错误";
                    rtnVal.Success = false;
                    return Result(rtnVal);
                }

                // branchKey is an inherited member. It is passed to the request object's
                // constructor, and GetBossData returns the upstream response as a string.
                string str = new JalvaRen.Middleware.Data.PDA.HttpRequest.PrintSettingSelfBuy(branchKey).GetBossData(req);
                // The upstream text is encoded as UTF-8 and returned unchanged, with no Success or
                // Message envelope.
                return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str));
            }
            catch (Exception ex)
            {
                // Exceptions from the signature check or the upstream call become an error model
                // named after this class and method.
                ResultException(ref rtnVal, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return Result(rtnVal);
            }

        }

        /// <summary>
        /// 获取自行选购扫码付生成二维码打印设置
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPrintSettingScanQRBuy(JalvaRen.Middleware.Model.PDA.RequestDTO.PrintTmpSettingRequest req)
        {
            JalvaRen.Middleware.REST.Util.ReturnModel<string> rtnVal = new JalvaRen.Middleware.REST.Util.ReturnModel<string>
            {
                Data = ""
            };
            try
            {
                //  验证签名
                string sig = JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req);
                // The same rejection path as the self-buy method, with an empty-string Data.
                if (sig != req.sig)
                {
                    rtnVal.Message = "签名错误";
                    rtnVal.Success = false;
                    return Result(rtnVal);
                }

                // Only the request class differs from the self-buy variant. It takes the same
                // branchKey and the same req.
                string str = new JalvaRen.Middleware.Data.PDA.HttpRequest.PrintSettingScanQRBuy(branchKey).GetBossData(req);
                // On success the caller receives raw upstream text, just as in the other methods.
                return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str));
            }
            catch (Exception ex)
            {
                // Failures are serialized here, so this method also produces two response shapes.
                ResultException(ref rtnVal, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return Result(rtnVal);
            }

        }

        /// <summary>
        /// 获取零售开单生成二维码打印设置
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPrintSettingLingShouKaiDan(JalvaRen.Middleware.Model.PDA.RequestDTO.PrintTmpSettingRequest req)
        {
            JalvaRen.Middleware.REST.Util.ReturnModel<string> rtnVal = new JalvaRen.Middleware.REST.Util.ReturnModel<string>
            {
                Data = ""
            };
            try
            {
                //  验证签名
                string sig = JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req);
                // A mismatched signature returns before any upstream request is made.
                if (sig != req.sig)
                {
                    rtnVal.Message = "签名错误";
                    rtnVal.Success = false;
                    return Result(rtnVal);
                }

                // The request class for this variant is built with branchKey, and its string
                // result is returned as is.
                string str = new JalvaRen.Middleware.Data.PDA.HttpRequest.PrintSettingLingShouKaiDan(branchKey).GetBossData(req);
                return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str));
            }
            catch (Exception ex)
            {
                // The exception is recorded in the ReturnModel<string> and then serialized through
                // Result.
                ResultException(ref rtnVal, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return Result(rtnVal);
            }

        }
        
    }
}

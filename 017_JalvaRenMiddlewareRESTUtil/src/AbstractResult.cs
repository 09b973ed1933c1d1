/*
 * Serializes result objects to UTF-8 JSON streams and marks a ReturnModel as failed from an
 * exception. ResultException chains ExceptionResult1 to ExceptionResult4, so the exception and SQL
 * text end up in Message and the log. Result and ResultNoLog serialize the same way.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using JalvaRen.Middleware.Common.Component.SupportComponet;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.REST.Util.Enum;
namespace JalvaRen.Middleware.REST.Util
{
    public abstract class AbstractResult
    {
        public void ResultException<R>(ref ReturnModel<R> result, string sql, Exception ex, string className,
            string methodName)
        {
            // ExceptionResult4 must come last, because it adds the SQL only to a non-blank
            // Message, and ExceptionResult2 fills Message from the exception.
            result.ExceptionResult1().ExceptionResult2(ex, className, methodName).ExceptionResult3("异常").
                ExceptionResult4(sql);
        }

        public Stream Result<R>(R result)
        {
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            // DateTime values come out as 24-hour text with seconds, with no T separator and no
            // zone. The returned stream starts at position 0.
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            string Str = JsonConvert.SerializeObject(result, Newtonsoft.Json.Formatting.Indented, timeConverter);
            return new MemoryStream(Encoding.UTF8.GetBytes(Str));
        }

        /// <summary>
        /// 还回数据流
        /// </summary>
        /// <typeparam name="R"></typeparam>
        /// <param name="result"></param>
        /// <returns></returns>
        public Stream ResultNoLog<R>(R result)
        {
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            string Str = JsonConvert.SerializeObject(result, Newtonsoft.Json.Formatting.Indented, timeConverter);
            return new MemoryStream(Encoding.UTF8.GetBytes(Str));
        }
    }
}

/*
 * A request arrives as JSON text and is turned into a reflective call on the local API. Its method
 * name picks a public instance method on the type loaded by name. The parameter is converted to
 * that method's declared type, and the call runs on the object from the type's static Instance
 * property. The reply comes back as text. One helper instance is created when the class loads and
 * is shared.
 */
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 经云端双工转发的PDA接口：参数为 RequestModel{method, parm}，按 method 调用本地PDA接口
    /// (LocalCommonBLLDebug，与局域网REST服务同一入口)的同名方法，返回其应答文本。
    /// PDA业务层引用本层，所以这里按类型名在运行时取该入口。
    /// </summary>
    public class PDADuplexHelper
    {
        /// <summary>
        /// 本地PDA接口入口的类型名
        /// </summary>
        public const string LocalApiTypeName = "JalvaRen.Middleware.Business.PDA.Core.LocalCommonBLLDebug, JalvaRen.Middleware.Business.PDA";

        private static readonly PDADuplexHelper _instance = new PDADuplexHelper();

        public static PDADuplexHelper Instance
        {
            get { return _instance; }
        }

        private PDADuplexHelper()
        {
        }

        public string Process(string parameter)
        {
            RequestModel<object> request = JsonConvert.DeserializeObject<RequestModel<object>>(parameter);
            // With throwOnError true, a type or assembly that cannot be loaded raises an exception
            // instead of returning null.
            Type apiType = Type.GetType(LocalApiTypeName, true);
            object api = apiType.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static).GetValue(null, null);
            // Only methods with zero or one parameter qualify. Among same-named methods, whichever
            // GetMethods lists first is used.
            MethodInfo method = apiType.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(n => n.Name == request.method && n.GetParameters().Length <= 1);
            if (method == null)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: PDADuplexHelper", "接口不存在:" + request.method);
                return new WCFResult<string>().Error(KmWCFError.Client_VersionError, "接口不存在:" + request.method).ToJson();
            }
            object[] args = new object[0];
            ParameterInfo[] pars = method.GetParameters();
            if (pars.Length == 1)
            {
                // The parameter arrives loosely typed. Going through JToken maps its JSON onto the
                // declared parameter type, and a null parm is passed as null.
                JToken parm = request.parm == null ? null : JToken.FromObject(request.parm);
                args = new object[] { parm == null ? null : parm.ToObject(pars[0].ParameterType) };
            }
            // An exception thrown inside the invoked method surfaces here wrapped in
            // TargetInvocationException.
            object result = method.Invoke(api, args);
            // A Stream reply is read to its end as UTF-8 and disposed. A string reply is returned
            // as is. Anything else is serialized to JSON, and a null result becomes "null".
            Stream stream = result as Stream;
            if (stream != null)
            {
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            return result as string ?? JsonConvert.SerializeObject(result);
        }
    }
}

/*
 * Handles general commands. ExecuteCommand parses the command name into WCFCmommandEnum and
 * forwards the name, the JSON parameter and, for most commands, the customer id and branch number
 * to a data-layer handler or the self-service business object. It returns that handler's string
 * unchanged. Commands without a case get a version error, and any exception comes back as a JSON
 * deserialize error rather than being thrown.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Business.Data.Imp;
using JalvaRen.Middleware.Model.Data.WCF;
using System;

namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver
{
    public class BusinessWCFObjectResolver : AbsBusinessObjectResolver
    {

        /// <summary>
        /// Fully qualified because, inside this class, the bare name BusinessWCFObjectResolver
        /// would mean this class itself and not the data-layer type of the same name.
        /// </summary>
        private Business.Data.Imp.BusinessWCFObjectResolver businessWCFObjectResolver = new Business.Data.Imp.BusinessWCFObjectResolver();
        private BusinessSelfService businessSelfService = new BusinessSelfService();
        public override string ExecuteCommand(string commandName, string parameter, int custid =0,string branchNo="")
        {

            try
            {

                // An unknown name makes Enum.Parse throw, and the catch below turns that into a
                // DeserializeObject error.
                WCFCmommandEnum wCFCmommandEnum = (WCFCmommandEnum)Enum.Parse(typeof(WCFCmommandEnum), commandName);
                switch (wCFCmommandEnum)
                {
                    case WCFCmommandEnum.SayHello:
                        SayPara sayPara = parameter.JsonConvertDeserialize<SayPara>();
                        // Test command that echoes UserName and Age from the JSON parameter in a
                        // greeting. For example, UserName "abc" and Age 30 give the message
                        // 您好，abc！您的年龄是30!
                        return new WCFResult<SayHelloResult>().Success(new SayHelloResult() { Name = sayPara.UserName, Age = sayPara.Age, Message = string.Format("您好，{0}！您的年龄是{1}!", sayPara.UserName, sayPara.Age) }).ToJson();
                    case WCFCmommandEnum.YuShang_DataCall:
                        return businessWCFObjectResolver.YuShang_DataCall(commandName, parameter, custid, branchNo);
                    case WCFCmommandEnum.YuShang_NewDataCall:
                        return businessWCFObjectResolver.YuShang_NewDataCall(commandName, parameter, custid, branchNo);
                    case WCFCmommandEnum.YuShang_NewDataCall16:
                        return businessWCFObjectResolver.YuShang_NewDataCall16(commandName, parameter, custid, branchNo);
                    case WCFCmommandEnum.QueryShopGrantInfo:
                        return businessWCFObjectResolver.Wcf_QueryShopGrantInfo(commandName, parameter, custid, branchNo);
                    case WCFCmommandEnum.QueryCloudOrder:
                        return businessWCFObjectResolver.Wcf_QueryCloudOrder(commandName, parameter, custid, branchNo);
                    case WCFCmommandEnum.QueryCYCloudOrder:
                        // These handlers receive only the command name and parameter, so custid
                        // and branchNo are not passed on.
                        return businessWCFObjectResolver.Wcf_QueryCYCloudOrder(commandName, parameter);
                    case WCFCmommandEnum.MiniProgram:
                        return businessSelfService.MiniProgramDuplex(commandName, parameter);
                    case WCFCmommandEnum.QueryYSManage:
                        return businessWCFObjectResolver.Wcf_QueryYSManage(commandName, parameter);
                    case WCFCmommandEnum.Erp_Duplex:
                        return businessWCFObjectResolver.Wcf_Erp_Duplex(commandName, parameter, custid, branchNo);
                    case WCFCmommandEnum.CurrencyReport_Duplex:
                        // custid and branchNo are replaced with 0 and an empty string, whatever
                        // the caller supplied; SupplyOrderRepot below does the same.
                        return businessWCFObjectResolver.Wcf_CurrencyReport_Duplex(commandName, parameter, 0, "");
                    case WCFCmommandEnum.QueryMPCloudOrder:
                        return businessWCFObjectResolver.Wcf_QueryMPCloudOrder(commandName, parameter);
                    case WCFCmommandEnum.Visualization_Duplex:
                        return businessWCFObjectResolver.Wcf_Visualization_Duplex(commandName, parameter);
                    case WCFCmommandEnum.SupplyOrderRepot:
                        return businessWCFObjectResolver.Wcf_SupplyOrderRepot_Duplex(commandName, parameter, 0, "");
                    // Enum members without a case here, such as commands routed to other
                    // resolvers, get Client_VersionError with a message saying the store manager
                    // version is too low and must be upgraded.
                    default:
                        var wcfResult = new WCFResult<string>().Error(KmWCFError.Client_VersionError);
                        wcfResult.msg = "当前门店管家版本太低，请升级门店管家!";
                        return wcfResult.ToJson();
                        
                }

            }
            catch (Exception)
            {

                // Every exception, whether from parsing, deserializing the parameter or a handler,
                // is reported as DeserializeObject and its details are dropped.
                return new WCFResult<string>().Error(KmWCFError.DeserializeObject).ToJson(); ;
            }
        }
    }
}

/*
 * Picks the resolver subclass for an incoming command name. Callers then call ExecuteCommand on
 * the result; the base version just returns null.
 */
using JalvaRen.Middleware.Business.WCFClient.WcfResolver.JobThread;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System;
using System.Linq;
namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver
{
    public abstract class AbsBusinessObjectResolver
    {
        public static AbsBusinessObjectResolver Create(string commandName)
        {
            string[] values = commandName.Split('#');
            // A name made of eight '#'-separated parts whose third part is MerchantAssistant goes
            // to the second merchant-assistant resolver before any enum parsing, e.g.
            // "a#b#MerchantAssistant#c#d#e#f#g".
            if (values.Count() == 8 && values[2] == "MerchantAssistant")
            {
                return new MerchantAssistantBusinessWCFObject2Resolver();
            }
            AbsBusinessObjectResolver businessResolver;
            // Any other name must be a WCFCmommandEnum member name, or Enum.Parse throws
            // ArgumentException. Every member except the two listed gets the general resolver.
            switch ((WCFCmommandEnum)Enum.Parse(typeof(WCFCmommandEnum), commandName))
            {
                case WCFCmommandEnum.PDARequest:
                    businessResolver = new PDABusinessWCFObjectResolver();
                    break;
                case WCFCmommandEnum.MerchantAssistantRequest:
                    businessResolver = new MerchantAssistantBusinessWCFObjectResolver();
                    break;
                default:
                    businessResolver = new BusinessWCFObjectResolver();
                    break;
            }
            return businessResolver;
        }

        public virtual string ExecuteCommand(string commandName, string parameter, int custid = 0,string branchNo="")
        {

            return null;
        }

    }
}

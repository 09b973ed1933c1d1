/*
 * Turns any exception that escapes a service operation into an HTTP 200 JSON reply carrying a
 * ReturnModel<string>. The attribute is placed on a service. When dispatch behaviours are applied,
 * it creates the handler type it was given and attaches that one instance to each channel
 * dispatcher of the host. WCF then calls HandleError and ProvideFault on the handler for every
 * failure.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Channels;

using JalvaRen.WCF.Contract;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using Newtonsoft.Json;

namespace JalvaRen.WCF
{
    public class GlobalExceptionHandlerBehaviourAttribute : Attribute, IServiceBehavior
    {
        private readonly Type _errorHandlerType;


        /// <summary>
        /// The type must implement IErrorHandler and have a public parameterless constructor,
        /// because ApplyDispatchBehavior creates it with Activator and casts the result.
        /// </summary>
        public GlobalExceptionHandlerBehaviourAttribute(Type errorHandlerType)
        {
            _errorHandlerType = errorHandlerType;
        }

        #region IServiceBehavior Members

        public void AddBindingParameters(ServiceDescription description, ServiceHostBase serviceHostBase, System.Collections.ObjectModel.Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase serviceHostBase)
        {
            IErrorHandler handler;

            handler = (IErrorHandler)Activator.CreateInstance(_errorHandlerType);

            // Dispatchers that are not ChannelDispatcher are skipped. Every matching dispatcher
            // gets the same handler object, so that object is shared across all requests.
            foreach (var channelDispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                var channelDispatcher = channelDispatcherBase as System.ServiceModel.Dispatcher.ChannelDispatcher;
                if (channelDispatcher != null)
                    channelDispatcher.ErrorHandlers.Add(handler);
            }
        }

        public void Validate(ServiceDescription description, ServiceHostBase serviceHostBase)
        {
        }

        #endregion
    }

    public class GlobalExceptionHandler : IErrorHandler
    {
        /// <summary>
        /// Returning true reports the error as handled, so WCF keeps the session and instance
        /// context instead of aborting them.
        /// </summary>
        public bool HandleError(Exception ex)
        {
            return true;
        }

        /// <summary>
        /// 异常处理
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="version"></param>
        /// <param name="msg"></param>
        public void ProvideFault(Exception ex, System.ServiceModel.Channels.MessageVersion version, ref System.ServiceModel.Channels.Message msg)
        {
            ErrorMessage errMsg = new ErrorMessage(ex, "ProvideFault");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: ProvideFault",
                        "msg:" + JsonConvert.SerializeObject(errMsg));

            // Data starts as an empty string. The model is passed by ref so ResultException can
            // fill it in or replace it from the exception.
            ReturnModel<string> mdldata = new ReturnModel<string>() { Data = "" };
            new AppUserRemote().ResultException<string>(ref mdldata, ex, "GlobalExceptionHandler", "ProvideFault");
            var modelData = mdldata;

            // The fixed Chinese suffix is always appended. A null Message becomes just the suffix,
            // because string concatenation treats null as empty.
            modelData.Message = modelData.Message + "或者wcfrestful请求参数的格式不匹配";

            // The body-format property makes the web encoder write JSON instead of XML. Status 200
            // means clients receive the error as an ordinary response and must check the model,
            // not the HTTP status.
            msg = Message.CreateMessage(version, "", modelData, new DataContractJsonSerializer(typeof(ReturnModel<string>)));
            WebBodyFormatMessageProperty bodyFormatMessageProperty = new WebBodyFormatMessageProperty(WebContentFormat.Json);
            msg.Properties.Add(WebBodyFormatMessageProperty.Name, bodyFormatMessageProperty);
            HttpResponseMessageProperty rsp = new HttpResponseMessageProperty();
            rsp.StatusCode = System.Net.HttpStatusCode.OK;
            rsp.Headers[System.Net.HttpResponseHeader.ContentType] = "application/json";
            rsp.Headers[System.Net.HttpResponseHeader.ContentEncoding] = "utf-8";
            msg.Properties.Add(HttpResponseMessageProperty.Name, rsp);
        }

    }
}

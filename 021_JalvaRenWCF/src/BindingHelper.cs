/*
 * Supplies the WebHttpBinding used by every REST host here through a lazily created shared
 * instance whose CreateBinding builds a new binding with its limits lifted on each call.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;


namespace JalvaRen.WCF
{
    public class BindingHelper
    {
        private static BindingHelper instanse;
        /// <summary>
        /// Created on first read and then reused for the rest of the process.
        /// </summary>
        public static BindingHelper Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new BindingHelper();
                }
                return instanse;
            }
        }

        /// <summary>
        /// Returns a new object on each call, so hosts never share a binding. Timeouts are
        /// unbounded, and message sizes and reader quotas are int.MaxValue. Bodies are streamed
        /// rather than buffered, and JSONP-style cross-domain script calls are accepted.
        /// </summary>
        public WebHttpBinding CreateBinding()
        {
            WebHttpBinding binding=new WebHttpBinding();
            binding.OpenTimeout = TimeSpan.MaxValue;
            binding.CloseTimeout = TimeSpan.MaxValue;
            binding.SendTimeout = TimeSpan.MaxValue;
            binding.ReceiveTimeout = TimeSpan.MaxValue;
            
            binding.MaxBufferPoolSize = int.MaxValue;
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxBufferPoolSize = int.MaxValue;

            binding.TransferMode = TransferMode.Streamed;

            binding.CrossDomainScriptAccessEnabled = true;
            
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxDepth = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;


            return binding;
        }

    }
}

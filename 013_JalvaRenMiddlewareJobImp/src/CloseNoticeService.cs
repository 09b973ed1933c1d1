/*
 * Hosts a WCF service of type CloseNotice on a local named pipe and exposes NoticeEvent, which
 * Notice raises for its subscribers. Start opens the host; a failure is logged and not rethrown.
 */
using System;
using System.ServiceModel;
using JalvaRen.Middleware.Job.Interface;
using System.ServiceModel.Channels;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Job.Imp
{
  public   class CloseNoticeService
    {
      private static CloseNoticeService _instance;
      private ServiceHost host = null;
      /// <summary>
      /// Private, so Current is the only way to obtain an instance.
      /// </summary>
      private CloseNoticeService()
      {
      }
      public static CloseNoticeService Current
      {
          get
          {
              if (_instance == null)
              {
                  _instance = new CloseNoticeService();
              }
              return _instance;
          }
      }
      public event Action NoticeEvent;
      public void Start()
      {
          try
          {
              // The endpoint is added with an empty relative address, so it listens at this base
              // pipe address under the ICloseNotice contract.
              host = new ServiceHost(typeof(CloseNotice),
                  new Uri[] { new Uri("net.pipe://localhost/JalvaRen_Middleware_CloseNotice") });
              NetNamedPipeBinding netPipeBinding = new NetNamedPipeBinding();
              host.AddServiceEndpoint(typeof(ICloseNotice), netPipeBinding,string.Empty);
              host.Open();
              LogWriter.Current.WriteText(AllowLogType.Debug, "启动关闭通知服务成功!", "成功");
          }
          catch (Exception ex )
          {
              LogWriter.Current.WriteEx(AllowLogType.Error, "启动关闭通知服务异常!",ex);
          }
       
      }
      /// <summary>
      /// Does nothing when NoticeEvent has no subscribers.
      /// </summary>
      public void Notice()
      {
          if (NoticeEvent != null)
          {
              NoticeEvent();
          }
      }
    }
}

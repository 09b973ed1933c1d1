/*
 * Chooses the startup strategy from the command-line arguments and serves as the base for the
 * concrete strategies. Create returns an ErpStartUpType when a first argument is present and does
 * not match the service marker case-insensitively; otherwise it returns an ExeStartUpType. Main
 * then calls StartUp on the result.
 */
using System;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.StartUp
{
    /// <summary>
    /// 启动方式类
    /// 精简不需要的功能 弃用旧的多种获取数据的方式 如ERP.C#的DLL调用方式  旧的Exe内部自带默认参数方式
    /// </summary>
    public class AbsStartUpType
    {
        public string ParmStr
        {
            get;set;
        }

        public static AbsStartUpType CreateExeStartUp()
        {
            return new ExeStartUpType();
        }

        public static AbsStartUpType Create(string[] args)
        {
            // Traced examples: no args, or "midwinservicestartup" in any case, give the exe path;
            // a first argument such as "x" gives the ERP path, and so does a null args[0], because
            // null differs from the marker.
            AbsStartUpType absStartUpType = null;

            ///bat使用启动参数 写基本设置和收银设置 以及更新的升级地址
            if (args !=null&& args.Length>0 && args[0]?.ToLower() != "MidWinServiceStartUp".ToLower())
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "ErpStartUpType Create args[0]:", args[0]);
                absStartUpType = new ErpStartUpType();
            }
            else
            {
                absStartUpType = new ExeStartUpType();
                if (args!=null && args.Length > 0)
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "ExeStartUpType Create args[0]:", args[0]);
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "ExeStartUpType Create exe:", "ExeStartUpType Create exe:");
                }
            }
            return absStartUpType;
        }

        /// <summary>
        /// The base implementation does nothing; each strategy overrides it with its own startup
        /// steps.
        /// </summary>
        public virtual void StartUp()
        {
        }
    }
}

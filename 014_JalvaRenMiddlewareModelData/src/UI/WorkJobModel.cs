using System;
using System.Collections.Generic;
using System.Threading;


namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 工作模型
    /// </summary>
    public class WorkJobModel
    {
        /// <summary>
        /// 工作名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 定时器
        /// </summary>
        public Timer Timer { get; set; }

        /// <summary>
        /// 要执行的方法
        /// </summary>
        public List<Func<object, string>> Acts { get; set; }

        /// <summary>
        /// 执行间隔
        /// </summary>
        public int WorkInterval { get; set; }

        /// <summary>
        /// 方法接收参数 
        /// </summary>
        public object Tag { get; set; }
    }
}

using System;

namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 中间件门店租户配置传输实体
    /// </summary>
    public class PdaRestfulConfigRequest
    {
        /// <summary>
        /// 中间件IP
        /// </summary>
        public string   ip             { get; set; }
        /// <summary>
        /// 中间件端口
        /// </summary>
        public string   port           { get; set; }
        /// <summary>
        /// 门店配置表最新一条实体
        /// </summary>
        public DateTime lastupdatetime { get; set; }
    }
}

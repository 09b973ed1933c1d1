/*
 * BaseDb subclass whose only change is the entity mapper: EnMapper is overridden with the
 * MerchantAssistant mapping, and the inherited query methods read EnMapper virtually, so all their
 * row mapping uses it.
 */
using JalvaRen.Middleware.Common.Component.Data.Imp;
using System.Data.SqlClient;
using System.Data.Common;
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Common.Component.Common.Imp.EntityMapping;

namespace JalvaRen.Middleware.Common.Component.Data.Imp.Trans
{
    /// <summary>
    /// 连接ASE数据实现
    /// </summary>
    public class MerchantAssistantDb : BaseDb
    {
        public MerchantAssistantDb()
        {
           
        }
        /// <summary>
        /// 实体映射池
        /// </summary>
        public override  EntityMapping EnMapper { get; set; } = EntityMapping.Create(EntityMappingEnum.MerchantAssistant);

    }
}

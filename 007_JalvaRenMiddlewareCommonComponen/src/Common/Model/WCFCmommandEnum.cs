/*
 * Values are matched by name, so renaming a member changes which incoming commands resolve to it.
 * Adding or reordering members only shifts the implicit numbers.
 */
namespace JalvaRen.Middleware.Common.Component.Common.Model
{
    /// <summary>
    /// 云端WCF双工转发的指令名称(按名称解析)
    /// </summary>
    public enum WCFCmommandEnum
    {
        SayHello,
        PDARequest,
        MerchantAssistantRequest,
        MiniProgram,
        Erp_Duplex,
        CurrencyReport_Duplex,
        Visualization_Duplex,
        QueryCloudOrder,
        QueryCYCloudOrder,
        QueryMPCloudOrder,
        QueryShopGrantInfo,
        QueryYSManage,
        SupplyOrderRepot,
        YuShang_DataCall,
        YuShang_NewDataCall,
        YuShang_NewDataCall16
    }
}

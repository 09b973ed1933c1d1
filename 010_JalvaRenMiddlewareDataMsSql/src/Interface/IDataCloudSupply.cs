using JalvaRen.Middleware.Model.Data.CloudSupply;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    /// <summary>
    /// 云供应操作接口
    /// </summary>
    public interface IDataCloudSupply
    {
        /// <summary>
        /// 通过供应订单表获取启用了该功能并有效供应商的客户列表信息
        /// </summary>
        /// <param name="key">搜索关键字/*自定义传参*/</param>
        /// <param name="size">每页大小/*自定义传参*/</param>
        /// <param name="page">当前页/*自定义传参*/</param>
        /// <param name="types">输入/输出单据数据类型/*自定义传参*/</param>
        /// <param name="outputs">输出参数/*自定义传参*/</param>
        /// <returns></returns>
        object[] SelectSupInfoData(string key, int size, int page,
            Type[] types, ref object[] outputs);

        /// <summary>
        /// 通过供应订单表中更新开通了供应链管理,并向供应商发起申请成功的码展门店信息
        /// </summary>
        /// <param name="key">搜索关键字/*自定义传参*/</param>
        /// <param name="size">每页大小/*自定义传参*/</param>
        /// <param name="page">当前页/*自定义传参*/</param>
        /// <param name="types">输入/输出单据数据类型/*自定义传参*/</param>
        /// <param name="outputs">输出参数/*自定义传参*/</param>
        /// <returns></returns>
        object[] SelectOperInfoData(string key, int size, int page,
            Type[] types, ref object[] outputs);

        /// <summary>
        /// 供应单据审核撤销
        /// </summary>
        /// <param name="type">0审核，1撤销，2开单</param>
        /// <param name="custId">客户Id</param>
        /// <param name="orderId">供应单据号</param>
        /// <param name="types">输入/输出单据数据类型/*自定义传参*/</param>
        /// <param name="outputs">输出参数/*自定义传参*/</param>
        /// <returns></returns>
        object[] OrderUpload(string type, int custId, string orderId,
            Type[] types, ref object[] outputs);

        /// <summary>
        /// 获取供应商业务单据数据列表
        /// </summary>
        /// <returns></returns>
        List<DealOrderModel> GetDealOrderModelList();

        /// <summary>
        /// 打包报送查询供应商业务单据后删除掉对应业务单据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool DelDealOrderModelList(long id);
    }
}

/*
 * A pass-through layer over FreashPrBillWaveBI. Every method calls the base method of the same
 * name with the request unchanged and adds no token check or logging. It also provides a shared
 * Instance and a LogSource value that FreashPrBillWaveLocalBI overrides.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Wave
{
    /// <summary>
    /// 日期:2020-09-10
    /// 功能描述:生鲜店收货单
    /// </summary>
    public class FreashPrBillWaveRemoteBI : FreashPrBillWaveBI
    {

        /// <summary>
        /// Created lazily on the first Instance read and reused afterwards; the Local subclass
        /// keeps its own separate field.
        /// </summary>
        private static FreashPrBillWaveRemoteBI instanse;
        public static FreashPrBillWaveRemoteBI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new FreashPrBillWaveRemoteBI();
                }
                return instanse;
            }
        }

        /// <summary>
        /// Virtual so that FreashPrBillWaveLocalBI can report "Local" in its place. Reading it
        /// through this type on a Local object still returns the overridden value.
        /// </summary>
        public virtual string LogSource { get; set; } = "Remote";

        /// <summary>
        /// Like the base methods they call, these are not virtual. The subclass's versions hide
        /// them, so which one runs depends on the reference's static type.
        /// </summary>
        public ReturnModel<Object> GetFreashPrBillWavelist(FreashPrBillWaveReq req)
        {
            return base.GetFreashPrBillWavelist(req);
        }

        public ReturnModel<Object> GetFreashPrBillWaveDetail(FreashPrBillWaveReq req)
        {
            return base.GetFreashPrBillWaveDetail(req);
        }

        /// <summary>
        /// The insert result comes back exactly as the data layer produced it.
        /// </summary>
        public ReturnModel<FreashPrBillWaveDTO> InsertFreashPrBillWave(FreashPrBillWaveReq req)
        {
            return base.InsertFreashPrBillWave(req);
        }

        /// <summary>
        /// 执行检查_判断是否有重复的未提交收货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetfreashPrBillCheckNewRequestBill(FreashPrBillWaveReq req)
        {
            return base.GetfreashPrBillCheckNewRequestBill(req);
        }


        /// <summary>
        /// 执行添加_生成新的收货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetfreashPrBillAddNewRequestBill(FreashPrBillWaveReq req)
        {
            return base.GetfreashPrBillAddNewRequestBill(req);
        }

        /// <summary>
        /// 获取生鲜收货选择列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns>生鲜收货选择列表</returns>
        public ReturnModel<Object> GetFreashPrBillWaveListChoose(FreashPrBillWaveReq req)
        {
            return base.GetFreashPrBillWaveListChoose(req);
        }
        /// <summary>
        /// 收货_整货_扫描_判断商品性质及组成
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetFreashPrBillItemCheck(FreashPrBillWaveReq req)
        {
            return base.GetFreashPrBillItemCheck(req);
        }

        /// <summary>
        /// 获取仓库收货任务列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetFreashPrBillWaveStatus(FreashPrBillWaveReq req)
        {
            // Returns whatever the base status query returns, including the error ReturnModel when
            // it caught an exception.
            return base.GetFreashPrBillWaveStatus(req);
        }
    }
}

/*
 * Static methods that each construct a new implementation object and return it through its
 * interface, so callers depend only on the interfaces. No method caches, validates or configures
 * anything, and no instance is shared between calls. Only CreateBusinessLoan takes an argument,
 * which it passes straight to the loan implementation's constructor. BusinessForErp,
 * BusinessCurrencyReport and CreateBusinessManageImp follow different naming from the other
 * methods but behave the same way.
 */
using JalvaRen.Middleware.Business.Data.Imp;
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.Component.Common.Model;

namespace JalvaRen.Middleware.Business.Data.Factory
{
    /// <summary>
    /// 业务工厂：每次调用返回一个新的业务对象
    /// </summary>
    public class BusinessFactory
    {
        /// <summary>
        /// 云端管家(客户、门店、档点、作业时间、管理员)
        /// </summary>
        public static IBusinessBoss CreateBusinessBoss()
        {
            // A new object per call means two callers never share state through this factory.
            return new BusinessBossImp();
        }

        /// <summary>
        /// 本地业务库基础操作
        /// </summary>
        public static IBusinessBase CreateBusinessBase()
        {
            return new BusinessBaseImp();
        }

        /// <summary>
        /// 云供应链
        /// </summary>
        public static ICloudSupply CreateCloudSupply()
        {
            return new CloudSupplyImp();
        }

        /// <summary>
        /// 本店数据上传到云端
        /// </summary>
        public static IBusinessDataUpload CreateBusinessDataUpload()
        {
            return new BusinessDataUploadImp();
        }

        /// <summary>
        /// 总部库按门店上传到云端
        /// </summary>
        public static IHQBusinessDataUpload CreateHQBusinessDataUpload()
        {
            return new HQBusinessDataUploadImp();
        }

        /// <summary>
        /// 从本地业务库取待上传数据
        /// </summary>
        public static IBusinessTransport CreateBusinessTransport()
        {
            return new BusinessTransportImp();
        }

        /// <summary>
        /// 从总部库按门店取待上传数据
        /// </summary>
        public static IHQBusinessTransport CreateHQBusinessTransport()
        {
            return new HQBusinessTransportImp();
        }

        /// <summary>
        /// 分库
        /// </summary>
        public static IBusinessPart CreateBusinessPart()
        {
            return new BusinessPartImp();
        }

        /// <summary>
        /// 零售云商品库存同步
        /// </summary>
        public static IBusinessRetailBoss CreateBusinessRetailBoss()
        {
            return new BusinessRetailBossImp();
        }

        /// <summary>
        /// 上传脚本安装
        /// </summary>
        public static IBusinessScript CreateBusinessScript()
        {
            return new BusinessScriptImp();
        }

        /// <summary>
        /// 收付款/财务凭证；指令决定所用的脚本与云端接口
        /// </summary>
        public static IBusinessLoan CreateBusinessLoan(TcpCmommandEnum command)
        {
            // The command goes through unchanged, so each call with a different command yields an
            // independent loan object.
            return new BusinessLoanImp(command);
        }

        /// <summary>
        /// ERP 消息推送
        /// </summary>
        public static IBusinessErp BusinessForErp()
        {
            // Despite lacking the Create prefix, this still returns a new instance on every call.
            return new BusinessErpImp();
        }

        /// <summary>
        /// 百度地图定位
        /// </summary>
        public static IBusinessBaiduMap CreateBusinessBaiduMap()
        {
            return new BusinessBaiduMapImp();
        }

        /// <summary>
        /// 数据魔方汇总
        /// </summary>
        public static IBusinessCurrencyReport BusinessCurrencyReport()
        {
            // Like the other methods, this returns a fresh instance each time with no setup.
            return new BusinessCurrencyReportImp();
        }

        /// <summary>
        /// 小程序云订单
        /// </summary>
        public static IBusinessMPCloudOrder CreateMPCloudOrder()
        {
            return new BusinessMPCloudOrderImp();
        }

        /// <summary>
        /// 数据可视化(大屏)
        /// </summary>
        public static IBusinessVisualization CreateBusinessVisualization()
        {
            return new BusinessVisualizationImp();
        }

        /// <summary>
        /// 云管理
        /// </summary>
        public static IBusinessManage CreateBusinessManageImp()
        {
            // The Imp suffix is only in the method name; callers still receive the interface type.
            return new BusinessManageImp();
        }
    }
}

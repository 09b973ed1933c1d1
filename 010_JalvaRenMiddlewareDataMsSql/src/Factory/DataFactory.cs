/*
 * Hands out this library's data-access objects. Each static Create method builds one concrete
 * implementation and returns it through its interface, so callers depend only on the types in the
 * Interface namespace. No method takes arguments or keeps state, and each call builds a new
 * object, so two calls never share an instance.
 */
using JalvaRen.Middleware.Data.MsSql.Imp;
using JalvaRen.Middleware.Data.MsSql.Interface;

namespace JalvaRen.Middleware.Data.MsSql.Factory
{
    /// <summary>
    /// 数据中间件工厂
    /// </summary>
    public class DataFactory
    {
        /// <summary>
        /// 创建数据库操作对象
        /// </summary>
        public static IDataBase CreateDataBase()
        {
            // To swap the implementation for every caller, change only the type constructed here.
            return new DataBaseImp();
        }

        /// <summary>
        /// 创建数据交互操作对象
        /// </summary>
        public static IDataTransport CreateDataTransport()
        {
            return new DataTransportImp();
        }

        /// <summary>
        /// 创建数据脚本执行操作对象
        /// </summary>
        public static IDataScript CreateDataScript()
        {
            return new DataScriptImp();
        }

        /// <summary>
        /// 创建数据操作Debug对象
        /// </summary>
        public static IDataDebug CreateDataDebug()
        {
            // The concrete class here lacks the Imp suffix that DataBaseImp and DataScriptImp use,
            // so look for DataDebug itself.
            return new DataDebug();
        }

        /// <summary>
        /// 创建Part操作对象
        /// </summary>
        /// <returns></returns>
        public static IDataPart CreateDataPart()
        {
            return new DataPartImp();
        }

        #region 云订单业务

        /// <summary>
        /// Returns the plain cloud-order object; the CY and MP variants below have their own
        /// interfaces and classes rather than being options on this one.
        /// </summary>
        public static IDataCloudOrder CreateDataCloudOrder()
        {
            return new DataCloudOrder();
        }
        /// <summary>
        /// 创建CY云订单操作接口实例
        /// </summary>
        /// <returns></returns>
        public static IDataCYCloudOrder CreateDataCYCloudOrder()
        {
            return new DataCYCloudOrder();
        }

        #endregion

        #region 云供应

        public static IDataCloudSupply CreateDataCloudSupply()
        {
            return new DataCloudSupply();
        }

        #endregion

        #region 自助业务

        public static IDataSelfService CreateDataSelfService()
        {
            return new DataSelfService();
        }

        #endregion

        #region 云管理

        public static IDataManage CreateDataManage()
        {
            return new DataManage();
        }

        #endregion

        #region 零售云加盟商管理平台

        public static IDataRetailBoss CreateDataRetailBoss()
        {
            return new DataRetailBossImp();
        }

        #endregion

        #region ERP

        public static IDataErp CreateDataErp()
        {
            return new DataErp();
        }

        #endregion

        #region 报表

        public static IDataCurrencyReport CreateDataCurrencyReport()
        {
            return new DataCurrencyReport();
        }

        #endregion

        #region 云开放

        /// <summary>
        /// Unlike its neighbours, this method name drops the Data prefix, although it returns the
        /// IDataSendMessage implementation.
        /// </summary>
        public static IDataSendMessage CreateSendMessage()
        {
            return new DataSendMessage();
        }

        #endregion

        #region 小程序云订单业务

        public static IDataMPCloudOrder CreateDataMPCloudOrder()
        {
            return new DataMPCloudOrder();
        }

        #endregion
        #region 数据可视化

        public static IDataVisualization CreateDataVisualization()
        {
            return new JalvaRen.Middleware.Data.MsSql.Imp.DataVisualization();
        }
        #endregion
    }
}

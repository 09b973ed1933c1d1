using JalvaRen.Middleware.Model.Data.Boss;
using System.Collections.Generic;
using System.Linq;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    /// <summary>
    /// 数据库基础操作接口
    /// </summary>
    public interface IDataBase
    {
        /// <summary>
        /// 通过数据库配置结构获取所有数据库名称
        /// </summary>
        /// <param name="serviceName">服务名</param>
        /// <returns>数据库名称列表</returns>
        List<DataBaseNameModel> GetDataBaseNameList(string serviceName);

        /// <summary>
        /// 通过数据库配置结构获取所有数据库名称
        /// </summary>
        /// <param name="serviceName">服务名</param>
        /// <param name="loginName">登录名</param>
        /// <param name="loginPass">登录密码</param>
        /// <returns>数据库名称列表</returns>
        List<DataBaseNameModel> GetDataBaseNameList(string serviceName, string loginName, string loginPass);

        /// <summary>
        /// 通过数据库连接语句获取所有数据库名称
        /// </summary>
        /// <param name="Conntr">数据库连接语句</param>
        /// <returns>数据库名称列表</returns>
        List<DataBaseNameModel> GetDataBaseNameListByConntr(string Conntr);

        /// <summary>
        /// 验证数据库是否存在
        /// </summary>
        /// <param name="serviceName">服务名</param>
        /// <param name="databaseName">数据库名</param>
        /// <returns>是否存在</returns>
        bool TestDataBaseName(string serviceName, string databaseName);

        /// <summary>
        /// 验证数据库是否存在
        /// </summary>
        /// <param name="serviceName">服务名</param>
        /// <param name="databaseName">数据库名</param>
        /// <param name="loginName">登录名</param>
        /// <param name="loginPass">登录密码</param>
        /// <returns>是否存在</returns>
        bool TestDataBaseName(string serviceName, string databaseName, string loginName, string loginPass);

        /// <summary>
        /// 查询云端所有分店
        /// </summary>
        /// <param name="productCode">产品代码</param>
        /// <returns></returns>
        IEnumerable<BranchInfoModel> SelectAllBranchsFromHQ(string productCode, string dbConfig = null);

        /// <summary>
        /// 通过RE_T_POS_SET、sys_t_system、t_sys_parm、select * from sys_t_system、select * from  BillPosTemp
        /// </summary>
        /// <returns></returns>
        BranchInfoV1Model QueryOfflineBranchInfoByConfig(string productCode, string dbConfig);

        /// <summary>
        /// 云端自动获取版获取本地门店基础信息
        /// </summary>
        BranchInfoV1Model QueryOfflineBranchInfo_v1();

        /// <summary>
        /// Backed by the version-detecting v2 script, which returns no row when neither schema
        /// prefix matches.
        /// </summary>
        BranchInfoV1Model QueryOfflineBranchInfo_v2();

        /// <summary>
        /// Product-specific variant; the YS script wraps each optional column in isnull.
        /// </summary>
        BranchInfoV1Model QueryOfflineBranchInfo_YS();

        /// <summary>
        /// Product-specific variant; its script maps the same columns as the YS script.
        /// </summary>
        BranchInfoV1Model QueryOfflineBranchInfo_CSZM();

        /// <summary>
        /// Reads only the branch with Id '00'.
        /// </summary>
        BranchInfoV1Model QueryOfflineBranchInfo_WX();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        BranchInfoV1Model QueryOfflineBranchInfo_ZY();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        BranchInfoV1Model QueryOfflineBranchInfo_CX();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        BranchInfoV1Model QueryOfflineBranchInfo_CZZJ();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        BranchInfoV1Model QueryOfflineBranchInfo_MY();
        /// <summary>
        /// 微信获取门店号
        /// </summary>
        /// <returns></returns>
        string SelectWXBranchNo();

        /// <summary>
        /// 绿洋获取门店号
        /// </summary>
        /// <returns></returns>
        string SelectLYBranchNo();

        /// <summary>
        /// 云店获取门店号
        /// </summary>
        /// <returns></returns>
        string SelectYDBranchNo();

        /// <summary>
        /// 获取门店号
        /// </summary>
        /// <returns></returns>
        string SelectBranchNoByConfig(string productCode, string dbConfig);
        /// <summary>
        /// 获取门店号
        /// </summary>
        /// <returns></returns>
        string SelectBranchNo();
        /// <summary>
        /// 获取门店号
        /// </summary>
        /// <returns></returns>
        string SelectBranchNoByYZB();
        /// <summary>
        /// 获取门店号-优胜专用
        /// </summary>
        /// <returns></returns>
        string SelectBranchNoByYS();

        /// <summary>
        /// The CSZM script reads the g_branch_no setting from sys_t_system.
        /// </summary>
        string SelectBranchNoByCSZM();

        /// <summary>
        /// The WX script returns the constant '00'.
        /// </summary>
        string SelectBranchNoByWX();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        string SelectBranchNoByZY();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        string SelectBranchNoByCX();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        string SelectBranchNoByCZZJ();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        string SelectBranchNoByMY();

        /// <summary>
        /// 获取门店类型
        /// </summary>
        /// <returns></returns>
        string SelectBranchTypeByConfig(string productCode, string dbConfig);

        /// <summary>
        /// 获取门店类型
        /// </summary>
        /// <returns></returns>
        string SelectBranchType();
        /// <summary>
        /// 获取门店类型-云总部专用
        /// </summary>
        /// <returns></returns>
        string SelectBranchTypeByYZB();
        /// <summary>
        /// 获取门店类型-优胜专用
        /// </summary>
        /// <returns></returns>
        string SelectBranchTypeByYS();

        /// <summary>
        /// The CSZM script reads the Is_Distributed setting.
        /// </summary>
        string SelectBranchTypeByCSZM();

        /// <summary>
        /// The WX script always returns '0'.
        /// </summary>
        string SelectBranchTypeByWX();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        string SelectBranchTypeByZY();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        string SelectBranchTypeByCX();
        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        string SelectBranchTypeByCZZJ();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        string SelectBranchTypeByMY();

        /// <summary>
        /// 入库序列号
        /// </summary>
        /// <returns></returns>
        string InsertUpdateSerialByConfig(string productCode, string dbConfig = null, string serialNo = null);

        /// <summary>
        /// 入库序列号
        /// </summary>
        /// <returns></returns>
        string InsertUpdateSeriaNo();
        /// <summary>
        /// 入库序列号 云端
        /// </summary>
        /// <returns></returns>
        string InsertUpdateSeriaNoByYZB();
        /// <summary>
        /// 入库序列号 优胜
        /// </summary>
        /// <returns></returns>
        string InsertUpdateSerialNoByYS();

        /// <summary>
        /// The script keeps any existing non-empty serial number and returns it.
        /// </summary>
        string InsertUpdateSerialNoByCSZM();

        /// <summary>
        /// Works against the SysSetting table instead of sys_t_system.
        /// </summary>
        string InsertUpdateSerialNoByWX();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        string InsertUpdateSerialNoByZY();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        string InsertUpdateSerialNoByCX();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        string InsertUpdateSerialNoByCZZJ();

        /// <summary>
        /// The matching script constant is empty.
        /// </summary>
        string InsertUpdateSerialNoByMY();

        /// <summary>
        /// 查询云端最后的RowVersion时间戳
        /// </summary>
        /// <param name="productCode">产品代码</param>
        /// <returns></returns>
        string QueryMaxRowVersion(string productCode, string branchNo);

        /// <summary>
        /// Overload with no branch number; the other overload filters by branchNo.
        /// </summary>
        string QueryMaxRowVersion(string productCode);

        /// <summary>
        /// Counts against the given timestamp for one branch.
        /// </summary>
        int QueryCountRowVersion(string productCode, string branchNo, string timestamp);

        /// <summary>
        /// Overload with no branchNo, so it does not filter by branch.
        /// </summary>
        int QueryCountRowVersion(string productCode, string timestamp);

        /// <summary>
        /// Takes the product code and database config to select against.
        /// </summary>
        string SelectOrganNoSerial(string productCode, string dbConfig);

        /// <summary>
        /// The SelectOrganNo script reads Value, EncryKey and EncryIndex for the ReSellerId row of
        /// SysSoftWareAuth.
        /// </summary>
        string SelectOrganNo(string productCode, string dbConfig);

        /// <summary>
        /// 查询本地采集引擎库存放的时间戳
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        string QueryRowVersionTimestamp(string productCode, string branchNo);

        /// <summary>
        /// 保存（包含更新）时间戳
        /// </summary>
        /// <param name="productCode"></param>
        /// <param name="branchNo"></param>
        /// <param name="timestamp"></param>
        void InsertUpdateRowVersionTimestamp(string productCode, string branchNo, string timestamp);
        /// <summary>
        /// 掉用机构号方法后清除门店序列号
        /// </summary>
        /// <param name="productCodee"></param>
        /// <param name="dbConfig"></param>
        void DeleteSerialNo(string productCodee, string dbConfig);

        /// <summary>
        /// 检查配置文件是否开通表改动同步权限
        /// </summary>
        /// <returns></returns>
        bool CheckConfigVersion(string productCode);

        /// <summary>
        /// 绑定配置类型是否为微信的
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        bool CheckConfigVersionByWx(string productCode);

        /// <summary>
        /// 获取云订单绑定账户ID
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        List<BindingAccountSyncData> SelectCloudOrderAccountId(string productCode, string dbConfig);

        /// <summary>
        /// 佩贝获取加密锁号
        /// </summary>
        /// <returns></returns>
        string GetDogNoByPB(string dbConfig);

        /// <summary>
        /// 获取会员制度列表
        /// </summary>
        /// <returns></returns>
        List<Model.Data.UI.VipGetUiModel> GetVipGetList(string dbConfig);

        /// <summary>
        /// 清理PDA临时表数据
        /// </summary>
        /// <param name="dbConfig"></param>
        void ClearPdaTempInfo(string dbConfig);
    }
}

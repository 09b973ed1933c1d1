using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 数据连接的抽象类
    /// </summary>
    public abstract class AbsBataBaseImp: IDataBase, IDataPart
    {
        /// <summary>
        /// 获取序列号sql
        /// </summary>
        /// <returns></returns>
        public abstract string InsertUpdateSeriaNo();

        /// <summary>
        /// 获取序列号sql(中餐)
        /// </summary>
        /// <returns></returns>
        public abstract string InsertUpdateSeriaNoByYZB();

        /// <summary>
        /// 获取序列号（餐厅）
        /// </summary>
        /// <returns></returns>
        public abstract string InsertUpdateSerialNoByCX();

        /// <summary>
        /// 获取序列号（微信）
        /// </summary>
        /// <returns></returns>
        public abstract string InsertUpdateSerialNoByWX();

        /// <summary>
        /// 获取异售序列号
        /// </summary>
        /// <returns></returns>
        public abstract string InsertUpdateSerialNoByYS();


        /// <summary>
        /// 获取中医序列号
        /// </summary>
        /// <returns></returns>
        public abstract string InsertUpdateSerialNoByZY();

        /// <summary>
        /// 获取序列号(闻约)
        /// </summary>
        /// <returns></returns>
        public abstract string InsertUpdateSerialNoByMY();

        /// <summary>
        /// 获取序列号（超市子系统）
        /// </summary>
        /// <returns></returns>
        public abstract string InsertUpdateSerialNoByCSZM();

        /// <summary>
        /// 获取序列号（充值子系统）
        /// </summary>
        /// <returns></returns>
        public abstract string InsertUpdateSerialNoByCZZJ();

        /// <summary>
        /// 获取产品代码
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public abstract string InsertUpdateSerialByConfig(string productCode, string dbConfig = null, string serialNo = null);

        /// <summary>
        /// 清除PDA临时数据
        /// </summary>
        public abstract void ClearPdaTempInfo(string dbConfig);
        /// <summary>
        /// 获取机构数据的sql
        /// </summary>
        /// <returns></returns>
        public abstract string InsertUpdateCustNoByConfig(string productCode, int CustId, string dbConfig = null);

        /// <summary>
        /// Same inputs as InsertUpdateCustNoByConfig with CustId first and ProductCode second;
        /// callers passing positionally must keep that order.
        /// </summary>
        public abstract string InsertUpdateCustNoPart(int CustId, string ProductCode, string dbConfig = null);

        /// <summary>
        /// 获取机构号
        /// </summary>
        /// <returns></returns>
        public abstract string SelectOrganNo(string productCode, string dbConfig);

        /// <summary>
        /// 获取机构号
        /// </summary>
        /// <returns></returns>
        public abstract string SelectOrganNoSerial(string productCode, string dbConfig);

        /// <summary>
        /// 获取本台机器的机构号
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchNo();

        /// <summary>
        /// 获取所有PAd门店
        /// </summary>
        /// <returns></returns>
        public abstract IEnumerable<BranchInfoModel> SelectAllBranchsFromHQ(string productCode, string dbConfig = null);


        /// <summary>
        /// 获取本台机器的机构号
        /// </summary>
        /// <param name="productCode"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public abstract string SelectBranchNoByConfig(string productCode, string dbConfig);

        /// <summary>
        /// 获取本台机器的机构类型
        /// </summary>
        /// <param name="productCode"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public abstract string SelectBranchTypeByConfig(string productCode, string dbConfig);

        /// <summary>
        /// 获取本台机器的机构类型
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchType();

        /// <summary>
        /// 获取本台机器的机构号（餐厅）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchNoByCX();

        /// <summary>
        /// 获取本台机器的机构号(联营)
        /// </summary>
        /// <returns></returns>
        public abstract string SelectLYBranchNo();

        /// <summary>
        /// 获取本台机器的机构号(预定)
        /// </summary>
        /// <returns></returns>
        public abstract string SelectYDBranchNo();

        /// <summary>
        /// 获取本台机器的机构号（微信）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectWXBranchNo();

        /// <summary>
        /// 获取本台机器的机构号（微信）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchNoByWX();

        /// <summary>
        /// 获取本台机器的机构号（中餐）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchNoByYZB();

        /// <summary>
        /// 获取本台机器的机构号(异售系统)
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchNoByYS();


        /// <summary>
        /// 获取本台机器的机构号(闻约)
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchNoByMY();

        /// <summary>
        /// 获取本台机器的机构号（中药）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchNoByZY();

        /// <summary>
        /// 获取本台机器的机构号（充值子系统）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchNoByCZZJ();


        /// <summary>
        /// 获取本台机器的机构号（超市子系统）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchNoByCSZM();


        /// <summary>
        /// 获取本台机器的机构类型（微信）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchTypeByWX();

        /// <summary>
        /// 获取本台机器的程序类型（中药）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchTypeByZY();

        /// <summary>
        /// 获取本台机器的程序类型（异售系统）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchTypeByYS();

        /// <summary>
        /// 获取本台机器的程序类型（闻约）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchTypeByMY();

        /// <summary>
        /// 获取本台机器的程序类型（超市子系统）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchTypeByCSZM();

        /// <summary>
        /// 获取本台机器的程序类型（充值子系统）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchTypeByCZZJ();

        /// <summary>
        /// 获取本台机器的机构类型（餐厅）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchTypeByCX();

        /// <summary>
        /// 获取本台机器的机构类型（中餐）
        /// </summary>
        /// <returns></returns>
        public abstract string SelectBranchTypeByYZB();

        /// <summary>
        /// 获取本地数据库的设备号
        /// </summary>
        /// <returns></returns>
        public abstract string GetDogNoByPB(string dbConfig);

        /// <summary>
        /// 获取本地离线版数据库信息
        /// </summary>
        /// <returns></returns>
        public abstract JalvaRen.Middleware.Model.Data.Boss.BranchInfoV1Model QueryOfflineBranchInfo_v1();

        /// <summary>
        /// 获取本地离线版数据库信息（v2）
        /// </summary>
        /// <returns></returns>
        public abstract JalvaRen.Middleware.Model.Data.Boss.BranchInfoV1Model QueryOfflineBranchInfo_v2();

        /// <summary>
        /// 获取本地离线版数据库信息
        /// </summary>
        /// <param name="productCode"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public abstract JalvaRen.Middleware.Model.Data.Boss.BranchInfoV1Model QueryOfflineBranchInfoByConfig(string productCode, string dbConfig);

        /// <summary>
        /// 获取本地离线版数据库信息（餐厅）
        /// </summary>
        /// <returns></returns>
        public abstract JalvaRen.Middleware.Model.Data.Boss.BranchInfoV1Model QueryOfflineBranchInfo_CX();

        /// <summary>
        /// 获取本地离线版数据库信息
        /// </summary>
        /// <returns></returns>
        public abstract JalvaRen.Middleware.Model.Data.Boss.BranchInfoV1Model QueryOfflineBranchInfo_WX();


        /// <summary>
        /// 获取本地离线版数据库信息(闻约)
        /// </summary>
        /// <returns></returns>
        public abstract JalvaRen.Middleware.Model.Data.Boss.BranchInfoV1Model QueryOfflineBranchInfo_MY();

        /// <summary>
        /// 获取本地离线版数据库信息（中药）
        /// </summary>
        /// <returns></returns>
        public abstract JalvaRen.Middleware.Model.Data.Boss.BranchInfoV1Model QueryOfflineBranchInfo_ZY();

        /// <summary>
        /// 获取本地离线版数据库信息（异售系统）
        /// </summary>
        /// <returns></returns>
        public abstract JalvaRen.Middleware.Model.Data.Boss.BranchInfoV1Model QueryOfflineBranchInfo_YS();


        /// <summary>
        /// 获取本地离线版数据库信息（超市子系统）
        /// </summary>
        /// <returns></returns>
        public abstract JalvaRen.Middleware.Model.Data.Boss.BranchInfoV1Model QueryOfflineBranchInfo_CSZM();

        /// <summary>
        /// 获取本地离线版数据库信息（充值子系统）
        /// </summary>
        /// <returns></returns>
        public abstract JalvaRen.Middleware.Model.Data.Boss.BranchInfoV1Model QueryOfflineBranchInfo_CZZJ();

        /// <summary>
        /// 判断版本号
        /// </summary>
        /// <returns></returns>
        public abstract bool CheckConfigVersion(string productCode);

        /// <summary>
        /// 判断版本号
        /// </summary>
        /// <returns></returns>
        public abstract bool CheckConfigVersionByWx(string productCode);

        /// <summary>
        /// 删除序列号（新版微信拉取餐饮数据）
        /// </summary>
        /// <returns></returns>
        public abstract void DeleteSerialNo(string productCodee, string dbConfig);

        /// <summary>
        /// 机构共享日志记录（新版微信拉取餐饮数据）
        /// </summary>
        ///<param name="flowId">拉取的数据流水号</param>
        /// <returns></returns>
        public abstract void SetDataPartRecord(int flowId,string custId);

        /// <summary>
        /// 机构共享插入到_029表中
        /// </summary>
        /// <returns></returns>
        public abstract void InsertPartDbName(string dbConfig, int flowId, string custName);

        /// <summary>
        /// 查询本台机器对应的机构数据库
        /// </summary>
        /// <returns></returns>
        public abstract String QueryPartDbName(string dbConfig);


        /// <summary>
        /// 根据产品代码查询单据箱子最大的时间
        /// </summary>
        /// <returns></returns>
        public abstract string QueryMaxRowVersion(string productCode);

        /// <summary>
        /// 根据 产品代码、机构 查询单据箱子最大的时间
        /// </summary>
        /// <returns></returns>
        public abstract string QueryMaxRowVersion(string productCode, string branchNo);

        /// <summary>
        /// 根据产品代码、插入状态查询表
        /// </summary>
        /// <returns></returns>
        public abstract string QueryRowVersionTimestamp(string productCode, string branchNo);

        /// <summary>
        /// 查询本地的总记录数
        /// </summary>
        /// <returns></returns>
        public abstract int QueryCountRowVersion(string productCode, string timestamp);
        /// <summary>
        /// 查询本地的总记录数
        /// </summary>
        /// <returns></returns>
        public abstract int QueryCountRowVersion(string productCode, string branchNo,string timestamp);

        /// <summary>
        /// 添加或修改行版本记录
        /// </summary>
        /// <returns></returns>
        public abstract void InsertUpdateRowVersionTimestamp(string productCode, string branchNo, string timestamp);

        /// <summary>
        /// 获取会员数据
        /// </summary>
        /// <returns></returns>
        public abstract List<VipGetUiModel> GetVipGetList(string dbConfig);

        /// <summary>
        /// 获取企业版库名称
        /// </summary>
        /// <returns></returns>
        public abstract List<DataBaseNameModel> GetDataBaseNameList(string serviceName);

        /// <summary>
        /// 获取企业版库名称(身份验证方式)
        /// </summary>
        /// <returns></returns>
        public abstract List<DataBaseNameModel> GetDataBaseNameList(string serviceName, string loginName, string loginPass);

        /// <summary>
        /// 通过链接获取企业版库名称(身份验证方式)
        /// </summary>
        /// <returns></returns>
        public abstract List<DataBaseNameModel> GetDataBaseNameListByConntr(string Conntr);

        /// <summary>
        /// 测试是否能连接
        /// </summary>
        /// <returns></returns>
        public abstract bool TestDataBaseName(string serviceName, string databaseName);

        /// <summary>
        /// 测试是否能连接（身份验证方式）
        /// </summary>
        /// <returns></returns>
        public abstract bool TestDataBaseName(string serviceName, string databaseName, string loginName, string loginPass);


        /// <summary>
        /// 查询企业版结算绑定的账号
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public abstract List<BindingAccountSyncData> SelectCloudOrderAccountId(string productCode, string dbConfig);

        /// <summary>
        /// Takes no dbConfig, so unlike most members here it cannot be pointed at another database
        /// by the caller.
        /// </summary>
        public abstract List<DataPartModel> GetDataPartList();
    }
}

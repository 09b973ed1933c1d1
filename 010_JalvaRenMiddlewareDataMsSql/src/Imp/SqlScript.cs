/*
 * Holds SQL text as static readonly strings in two nested static classes: SqlStore for
 * stored-procedure names and SqlCmd for inline queries and scripts. Many SqlCmd entries come in
 * families keyed by a suffix (YZB, YS, CSZM, WX, ZY, CX, CZZJ, MY), one text per local database
 * layout. The non-empty members of each family alias their output to one shared column name, such
 * as TempBranchNo, TempBranchType or Guid, so one reader can consume any variant. The YZB and v2
 * scripts choose a layout at run time from which settings table exists and how its
 * DataBase_Version value begins.
 */
using System;
using System.Linq;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// Has no instance state; every value sits in a nested static class and is read as
    /// SqlScript.SqlStore.X or SqlScript.SqlCmd.X, so no instance is needed to use it.
    /// </summary>
    public class SqlScript
    {
        public SqlScript()
        {

        }

        #region 云平台

        #region 云平台门店端

        #region 云平台门店存储过程定义

        /// <summary>
        /// Each value is only a procedure name, with no EXEC keyword or parameter list. Several
        /// field names differ from their values in letter case or suffix, so search by the string
        /// value when tracing a procedure in the database.
        /// </summary>
        public static class SqlStore
        {
            /// <summary>
            /// 同步云订单数据存储过程
            /// </summary>
            public static readonly string kmbossreport_pr_sync_data = "kmbossreport_pr_sync_data";

            /// <summary>
            /// Paired with pr_jalvaren_boss_retail_app below, which names a different procedure.
            /// </summary>
            public static readonly string pr_jalvaren_boss_retail = "pr_jalvaren_boss_retail";
            /// <summary>
            /// The field name ends in _app, but the procedure it names ends in _xp.
            /// kmboss_pr_count_all_data_app is paired the same way, so code that reads an _app
            /// field runs the _xp procedure.
            /// </summary>
            public static readonly string pr_jalvaren_boss_retail_app = "pr_jalvaren_boss_retail_xp";
            /// <summary>
            /// 汇总时点数据
            /// </summary>
            public static readonly string kmboss_pr_count_all_data = "kmboss_pr_count_all_data";
            /// <summary>
            /// 汇总时点数据
            /// </summary>
            public static readonly string kmboss_pr_count_all_data_app = "kmboss_pr_count_all_data_xp";
            /// <summary>
            /// 订单录入
            /// </summary>
            public static readonly string kmmicro_Pr_set_LoginInStr = "kmmicro_Pr_set_LoginInStr";
            /// <summary>
            /// 更新订单录入
            /// </summary>
            public static readonly string kmmicro_Pr_update_LoginInStr = "kmmicro_Pr_update_LoginInStr";

            /// <summary>
            /// 询价请求同步
            /// </summary>
            public static readonly string kmmicro_Pr_get_EnquiryRequest = "kmmicro_Pr_get_EnquiryRequest";
            /// <summary>
            /// 询价请求同步
            /// </summary>
            public static readonly string KMCY_Pr_get_EnquiryRequest = "KMCY_Pr_get_EnquiryRequest";

            /// <summary>
            ///通过供应订单表获取启用了该功能并有效供应商的客户列表信息
            /// </summary>
            public static readonly string KmSupply_Pr_Get_Supinfo = "kmsupply_pr_get_supinfo";

            /// <summary>
            ///通过供应订单表中更新开通了供应链管理,并向供应商发起申请成功的码展门店信息
            /// </summary>
            public static readonly string Kmsupply_Pr_Get_Operinfo = "kmsupply_pr_get_operinfo";

            /// <summary>
            /// 云订单下单
            /// </summary>
            public static readonly string Kmmicro_Pr_Sync_Order = "kmmicro_pr_sync_order";

            /// <summary>
            /// 供应订单查询
            /// </summary>
            public static readonly string Kmmicro_pr_get_supplyorder = "kmmicro_pr_get_supplyorder";

            /// <summary>
            /// 供应订单处理
            /// </summary>
            public static readonly string Kmmicro_pr_set_supplyorder = "kmmicro_pr_set_supplyorder";

            /// <summary>
            /// Has no description; the field name and the procedure name are identical, so the
            /// procedure itself is the only guide to what it does.
            /// </summary>
            public static readonly string ss_pr_delete_saless = "ss_pr_delete_saless";
            /// <summary>
            /// 套餐中获取会员类别
            /// </summary>
            public static readonly string ss_pr_get_viptype_list = "ss_pr_get_viptype_list";
            /// <summary>
            /// 微信取消订单获取订单信息
            /// </summary>
            public static readonly string weixin_pr_get_msg = "weixin_pr_get_msg";
            /// <summary>
            /// 微信消比
            /// </summary>
            public static readonly string weixin_pr_del_msg = "weixin_pr_del_msg";

            #region 日结

            /// <summary>
            /// 门店端增量日结数据上传存储过程
            /// </summary>
            public static readonly string JalvaRen_Pr_Store_Business = "JalvaRen_Pr_Store_Business";

            #endregion

            /// <summary>
            /// 报表总进度
            /// </summary>
            public static readonly string pr_jalvaren_kmadv_report_ProgressBar = "pr_jalvaren_kmadv_report_ProgressBar";

        }

        #endregion

        #endregion

        #region 云平台服务端

        #region 云平台服务端存储过程定义

        public static class SqlCmd
        {
            #region Sql查询

            /// <summary>
            /// 读取本地服务器数据库名称列表
            /// </summary>
            public static readonly string QueryDataBaseName = "Select Name From Master..SysDatabases order By Name";

            /// <summary>
            /// 查询所有档口信息
            /// </summary>
            public static readonly string QueryBoothList = "select cbigcls_c AS BranchId,cbigcls_n AS BranchName,'2' AS BranchType,Tel AS ContactPhone,sarea AS BranchAddress,'' AS BranchDescription from c_t_food_bigcls;";

            /// <summary>
            /// 查询云端HQ所有门店列表
            /// </summary>
            public static readonly string QueryAllBranchInfos = "select rtrim(ID) AS BranchId,Name AS BranchName,'2' AS BranchType,Tel AS ContactPhone,Addr AS BranchAddress,'' AS BranchDescription from branch where Property in(7,8);";

            /// <summary>
            /// 查询云端HQ所有门店列表(改版2022-02-10)
            /// </summary>
            public static readonly string QueryNewAllBranchInfos = "select rtrim(ID) AS BranchId," +
                "Name AS BranchName,case when Property =0 then '1' else '2' end AS BranchType,Tel AS ContactPhone,Addr AS BranchAddress,'' AS BranchDescription " +
                "from branch where Property in(0,7,8);";

            /// <summary>
            /// 协议微信查询所有分类及门店列表（改版2022-09-26）
            /// </summary>
            public static readonly string QueryWXAllBranchInfos = "select rtrim(ID) AS BranchId," +
                "Name AS BranchName,case when Property =0 then '1' else '2' end AS BranchType,Tel AS ContactPhone,Addr AS BranchAddress,'' AS BranchDescription " +
                "from branch where POSFlag<>'0' or Property='1' ";

            /// <summary>
            /// 云端自动获取版获取本地门店基础信息
            /// </summary>
            public static readonly string QueryOfflineBranchInfo_v1 = "select cCompany_N as BranchName,sContactMan as ContractName,sAddress as BranchAddres,sTel as BranchTel  from sys_t_customer_i";

            public static readonly string QueryOfflineBranchInfo_v2 = "DECLARE @kmcy_cloud VARCHAR(200);\r\nDECLARE @kmcy VARCHAR(200);\r\nDECLARE @type int;\r\nSELECT @kmcy_cloud='kmcy_cloud.';\r\nSELECT @kmcy='kmcy.';\r\nSELECT @type=-1;\r\nIF object_id(N'SysSetting', N'U') IS NOT NULL\r\n BEGIN\r\n    IF EXISTS(SELECT 1 FROM SysSetting WHERE Id = 'DataBase_Version' AND SUBSTRING(VALUE,1, LEN(@kmcy_cloud))=@kmcy_cloud)\r\n\tBEGIN\r\n        select Name as BranchName,Linkman as ContractName,Addr as BranchAddres,Tel as BranchTel from Branch where Property='0'\r\n\t\tSET @type = 0;\r\n            END\r\n        END\r\nIF object_id(N'sys_t_system', N'U') IS NOT NULL AND @type=-1\r\nBEGIN\r\n    IF EXISTS(SELECT 1 FROM sys_t_system WHERE sys_var_id = 'DataBase_Version' AND SUBSTRING(sys_var_value,1, LEN(@kmcy))=@kmcy)\r\n\tBEGIN\r\n        select cCompany_N as BranchName,sContactMan as ContractName,sAddress as BranchAddres,sTel as BranchTel from sys_t_customer_i\r\n       SET @type = 1;\r\n\tEND\r\nEND";

            /// <summary>
            /// Wraps contact, address and phone in isnull(...,''), so those come back as empty
            /// strings instead of NULL. BranchName is not wrapped and can still be NULL. The column
            /// names are the same as those of the v1 and v2 queries.
            /// </summary>
            public static readonly string QueryOfflineBranchInfo_YS = "SELECT branch_name AS BranchName,isnull( branch_man , '') AS ContractName,isnull( ADDRESS , '') AS BranchAddres,isnull( branch_tel , '')  AS BranchTel FROM bi_t_branch_info";

            /// <summary>
            /// Same table, columns and NULL handling as QueryOfflineBranchInfo_YS; the two texts
            /// differ only in spacing and letter case.
            /// </summary>
            public static readonly string QueryOfflineBranchInfo_CSZM = "SELECT branch_name AS BranchName,isnull(branch_man,'') AS ContractName,isnull(address,'') AS BranchAddres,isnull(branch_tel,'') AS BranchTel from bi_t_branch_info";

            /// <summary>
            /// Reads the Branch row whose Id is '00', the same literal that SelectBranchNoByWX
            /// returns as the branch number.
            /// </summary>
            public static readonly string QueryOfflineBranchInfo_WX = "select Name as BranchName,Linkman as ContractName,Addr as BranchAddress,Tel as BranchTel from Branch where Id = '00'";

            public static readonly string QueryOfflineBranchInfo_ZY = "";

            public static readonly string QueryOfflineBranchInfo_CX = "";

            public static readonly string QueryOfflineBranchInfo_CZZJ = "";

            public static readonly string QueryOfflineBranchInfo_MY = "";

            /// <summary>
            /// 获取本地序列号
            /// </summary>
            public static readonly string SelectBranchNo = "select sys_var_value TempBranchNo from sys_t_system where sys_var_id = 'g_branch_no'";

            /// <summary>
            /// Uses the same table-and-prefix detection as QueryOfflineBranchInfo_v2. A
            /// 'kmcy_cloud.' SysSetting database yields the Id of Branch rows with Property '0',
            /// and a 'kmcy.' sys_t_system database yields the g_branch_no setting. Both paths alias
            /// the result as TempBranchNo, so callers read one column name either way. If several
            /// Branch rows have Property '0', several rows come back, and if neither layout
            /// matches, no result set is returned.
            /// </summary>
            public static readonly string SelectBranchNoByYZB = "DECLARE @kmcy_cloud VARCHAR(200);\r\nDECLARE @kmcy VARCHAR(200);\r\nDECLARE @type int;\r\nSELECT @kmcy_cloud='kmcy_cloud.';\r\nSELECT @kmcy='kmcy.';\r\nSELECT @type=-1;\r\nIF object_id(N'SysSetting', N'U') IS NOT NULL\r\n BEGIN\r\n\r\n    IF EXISTS(SELECT 1 FROM SysSetting WHERE Id = 'DataBase_Version' AND SUBSTRING(VALUE,1, LEN(@kmcy_cloud))=@kmcy_cloud)\r\n\tBEGIN\r\n        select Id as TempBranchNo from Branch where Property='0'\r\n\t\tSET @type = 0;\r\n            END\r\n        END\r\nIF object_id(N'sys_t_system', N'U') IS NOT NULL AND @type=-1\r\nBEGIN\r\n    IF EXISTS(SELECT 1 FROM sys_t_system WHERE sys_var_id = 'DataBase_Version' AND SUBSTRING(sys_var_value,1, LEN(@kmcy))=@kmcy)\r\n\tBEGIN\r\n        select sys_var_value TempBranchNo from sys_t_system where sys_var_id = 'g_branch_no'\r\n\r\n        SET @type = 1;\r\n            END\r\n        END\r\n";

            /// <summary>
            /// Same query as SelectBranchNo apart from the explicit AS. A missing g_branch_no row
            /// gives an empty result rather than a NULL value.
            /// </summary>
            public static readonly string SelectBranchNoByYS = "select sys_var_value as TempBranchNo from sys_t_system where sys_var_id = 'g_branch_no'";

            /// <summary>
            /// Text is identical to SelectBranchNo.
            /// </summary>
            public static readonly string SelectBranchNoByCSZM = "select sys_var_value TempBranchNo from sys_t_system where sys_var_id = 'g_branch_no'";

            /// <summary>
            /// Touches no table and always returns one row with TempBranchNo '00'.
            /// </summary>
            public static readonly string SelectBranchNoByWX = "select '00' TempBranchNo";

            public static readonly string SelectBranchNoByZY = "";

            public static readonly string SelectBranchNoByCX = "";

            public static readonly string SelectBranchNoByCZZJ = "";

            public static readonly string SelectBranchNoByMY = "";

            /// <summary>
            /// 获取微信本地门店号
            /// </summary>
            public static readonly string SelectWXBranchNo = "select Id TempBranchNo from Branch where Property='0'";

            /// <summary>
            /// 获取云店本地门店号
            /// </summary>
            public static readonly string SelectYDBranchNo = "select forg_val TempBranchNo from t_sys_parm where fno = 'g_branch_no'";

            /// <summary>
            /// 获取绿洋本地门店号
            /// </summary>
            public static readonly string SelectLYBranchNo = "select para_value TempBranchNo from RE_T_POS_SET where para_id = 'g_branch_no'";


            /// <summary>
            /// 获取本地门店类型
            /// </summary>
            public static readonly string SelectBranchType = "select sys_var_value TempBranchType from sys_t_system where sys_var_id = 'Is_Distributed'";
            /// <summary>
            /// 获取本地门店类型-云总部专用
            /// </summary>
            public static readonly string SelectBranchTypeByYZB = "DECLARE @kmcy_cloud VARCHAR(200);\r\nDECLARE @kmcy VARCHAR(200);\r\nDECLARE @type int;\r\nSELECT @kmcy_cloud='kmcy_cloud.';\r\nSELECT @kmcy='kmcy.';\r\nSELECT @type=-1;\r\nIF object_id(N'SysSetting', N'U') IS NOT NULL\r\n BEGIN\r\n    IF EXISTS(SELECT 1 FROM SysSetting WHERE Id = 'DataBase_Version' AND SUBSTRING(VALUE,1, LEN(@kmcy_cloud))=@kmcy_cloud)\r\n\tBEGIN\r\n        SELECT CAST(1 AS VARCHAR(1)) AS TempBranchType;\t\t--总部\r\n        SET @type = 0;\r\n\tEND\r\nEND\r\nIF object_id(N'sys_t_system', N'U') IS NOT NULL AND @type=-1\r\nBEGIN\r\n    IF EXISTS(SELECT 1 FROM sys_t_system WHERE sys_var_id = 'DataBase_Version' AND SUBSTRING(sys_var_value,1, LEN(@kmcy))=@kmcy)\r\n\tBEGIN\r\n        SELECT CAST(2 AS VARCHAR(1)) AS TempBranchType;\t--门店\r\n        SET @type = 1;\r\n\tEND\r\nEND\r\n";
            /// <summary>
            /// 获取本地门店类型-优胜专用
            /// </summary>
            public static readonly string SelectBranchTypeByYS = "select sys_var_value as TempBranchType from sys_t_system where sys_var_id = 'Is_Distributed'";

            /// <summary>
            /// Identical to SelectBranchType. It returns the raw Is_Distributed setting value, not
            /// the fixed '1' or '2' that the YZB script produces.
            /// </summary>
            public static readonly string SelectBranchTypeByCSZM = "select sys_var_value TempBranchType from sys_t_system where sys_var_id = 'Is_Distributed'";

            /// <summary>
            /// Constant result: one row with TempBranchType '0', a value that neither YZB branch
            /// produces.
            /// </summary>
            public static readonly string SelectBranchTypeByWX = "select '0' TempBranchType";

            public static readonly string SelectBranchTypeByZY = "";

            public static readonly string SelectBranchTypeByCX = "";

            public static readonly string SelectBranchTypeByCZZJ = "";

            public static readonly string SelectBranchTypeByMY = "";

            /// <summary>
            /// 入库序列号
            /// </summary>
            public static readonly string InsertUpdateSeriaNo = "if exists(select sys_var_value from sys_t_system where sys_var_id = 'BossSerial_No')\r\n                            begin\r\n\t                            declare @ZSSerial_No varchar(50)\r\n\t                            select @ZSSerial_No=sys_var_value from sys_t_system where sys_var_id = 'BossSerial_No'\r\n\t                            IF(@ZSSerial_No<>'')\r\n\t                            begin\r\n\t\t                            select @ZSSerial_No Guid\r\n\t                            end\r\n                                else\r\n                                begin\r\n                                    update sys_t_system set sys_var_value='{0}' where sys_var_id = 'BossSerial_No'\r\n                                    select '{0}' Guid\r\n                                end\r\n                            end\r\n                            else\r\n                            begin\r\n\t                            insert into sys_t_system(sys_var_id, sys_var_name, sys_var_value)\r\n                                                    values('BossSerial_No','正式序列号','{0}')\r\n                                select '{0}' Guid\r\n                            end";

            /// <summary>
            /// 入库序列号--云总部专用
            /// </summary>
            public static readonly string InsertUpdateSeriaNoByYZB = "DECLARE @kmcy_cloud VARCHAR(200);\r\nDECLARE @kmcy VARCHAR(200);\r\nDECLARE @type int;\r\nSELECT @kmcy_cloud='kmcy_cloud.';\r\nSELECT @kmcy='kmcy.';\r\nSELECT @type=-1;\r\nIF object_id(N'SysSetting',N'U') IS NOT NULL\r\nBEGIN\r\n\tIF EXISTS(SELECT 1 FROM SysSetting WHERE Id ='DataBase_Version' AND SUBSTRING(VALUE,1,LEN(@kmcy_cloud))=@kmcy_cloud)\r\n\tBEGIN\r\n\t\tIF EXISTS(SELECT 1 FROM SysSetting WHERE Id ='DataBase_Version' AND SUBSTRING(VALUE,1,LEN(@kmcy_cloud))=@kmcy_cloud)\r\n\t\tBEGIN\r\n\t\t\tIF EXISTS(SELECT Value FROM SysSetting WHERE Id = 'BossSerial_No')\r\n\t\t\tBEGIN\r\n\t\t\t\tDECLARE @Boss_ZSSerial_No VARCHAR(50)\r\n\t\t\t\tSELECT @Boss_ZSSerial_No=Value FROM SysSetting WHERE Id = 'BossSerial_No'\r\n\t\t\t\tIF(@Boss_ZSSerial_No<>'')\r\n\t\t\t\tBEGIN\r\n\t\t\t\t\tSELECT @Boss_ZSSerial_No Guid\r\n\t\t\t\tEND\r\n\t\t\t\tELSE\r\n\t\t\t\tBEGIN\r\n\t\t\t\t\tUPDATE SysSetting SET Value='{0}' WHERE Id = 'BossSerial_No'\r\n\t\t\t\t\tSELECT '{0}' Guid\r\n\t\t\t\tEND\r\n\t\t\tEND\r\n\t\t\tELSE\r\n\t\t\tBEGIN\r\n\t\t\t\tINSERT INTO SysSetting(Id, Name, Value,Description) VALUES('BossSerial_No','老板通正式序列号','{0}','老板通云总部用序列号')\r\n\t\t\t\tSELECT '{0}' Guid\r\n\t\t\tEND\t\r\n\t\tEND\r\n\tEND\r\nEND\r\nIF object_id(N'sys_t_system',N'U') IS NOT NULL AND @type=-1\r\nBEGIN\r\n\tIF EXISTS(SELECT 1 FROM sys_t_system WHERE sys_var_id ='DataBase_Version' AND SUBSTRING(sys_var_value,1,LEN(@kmcy))=@kmcy)\r\n\tBEGIN\r\n\t\tIF EXISTS(SELECT sys_var_value FROM sys_t_system WHERE sys_var_id = 'BossSerial_No')\r\n\t\tBEGIN\r\n\t\t\tDECLARE @ZSSerial_No VARCHAR(50)\r\n\t\t\tSELECT @ZSSerial_No=sys_var_value FROM sys_t_system WHERE sys_var_id = 'BossSerial_No'\r\n\t\t\tIF(@ZSSerial_No<>'')\r\n\t\t\tBEGIN\r\n\t\t\t\tSELECT @ZSSerial_No Guid\r\n\t\t\tEND\r\n\t\t\tELSE\r\n\t\t\tBEGIN\r\n\t\t\t\tUPDATE sys_t_system SET sys_var_value='{0}' WHERE sys_var_id = 'BossSerial_No'\r\n\t\t\t\tSELECT '{0}' Guid\r\n\t\t\tEND\r\n\t\tEND\r\n\t\tELSE\r\n\t\tBEGIN\r\n\t\t\tINSERT INTO sys_t_system(sys_var_id, sys_var_name, sys_var_value) VALUES('BossSerial_No','老板通正式序列号','{0}')\r\n\t\t\tSELECT '{0}' Guid\r\n\t\tEND\t\r\n\tEND\r\nEND";

            /// <summary>
            /// 入库序列号--优胜专用
            /// </summary>
            public static readonly string InsertUpdateSerialNoByYS = "if exists(select sys_var_value from sys_t_system where sys_var_id = 'BossSerial_No')\r\n                            begin\r\n\t                            declare @ZSSerial_No varchar(50)\r\n\t                            select @ZSSerial_No=sys_var_value from sys_t_system where sys_var_id = 'BossSerial_No'\r\n\t                            IF(@ZSSerial_No<>'')\r\n\t                            begin\r\n\t\t                            select @ZSSerial_No Guid\r\n\t                            end\r\n                                else\r\n                                begin\r\n                                    update sys_t_system set sys_var_value='{0}' where sys_var_id = 'BossSerial_No'\r\n                                    select '{0}' Guid\r\n                                end\r\n                            end\r\n                            else\r\n                            begin\r\n\t                            insert into sys_t_system(sys_var_id, sys_var_name, sys_var_value)\r\n                                                    values('BossSerial_No','正式序列号','{0}')\r\n                                select '{0}' Guid\r\n                            end";

            /// <summary>
            /// Same text as InsertUpdateSeriaNo and InsertUpdateSerialNoByYS. An existing non-empty
            /// BossSerial_No value always wins and is returned as Guid. {0} is written only when
            /// the row is missing (insert) or its value is empty (update). A NULL value also takes
            /// the update path, because NULL&lt;&gt;'' is not true. Every {0} must carry the same
            /// value, since the script both stores and returns it. Example: with 'ABC' stored and
            /// {0} filled as 'XYZ', the script returns 'ABC' and changes nothing.
            /// </summary>
            public static readonly string InsertUpdateSerialNoByCSZM = "if exists(select sys_var_value from sys_t_system where sys_var_id = 'BossSerial_No')\r\n                            begin\r\n\t                            declare @ZSSerial_No varchar(50)\r\n\t                            select @ZSSerial_No=sys_var_value from sys_t_system where sys_var_id = 'BossSerial_No'\r\n\t                            IF(@ZSSerial_No<>'')\r\n\t                            begin\r\n\t\t                            select @ZSSerial_No Guid\r\n\t                            end\r\n                                else\r\n                                begin\r\n                                    update sys_t_system set sys_var_value='{0}' where sys_var_id = 'BossSerial_No'\r\n                                    select '{0}' Guid\r\n                                end\r\n                            end\r\n                            else\r\n                            begin\r\n\t                            insert into sys_t_system(sys_var_id, sys_var_name, sys_var_value)\r\n                                                    values('BossSerial_No','正式序列号','{0}')\r\n                                select '{0}' Guid\r\n                            end";

            /// <summary>
            /// Follows the same get-or-set logic as the sys_t_system scripts, but against
            /// SysSetting's Id, Name and Value columns. Its insert leaves out the Description
            /// column that the YZB script fills.
            /// </summary>
            public static readonly string InsertUpdateSerialNoByWX = "if exists(select Value from SysSetting where Id = 'BossSerial_No')\r\n                            begin\r\n\t                            declare @ZSSerial_No varchar(50)\r\n\t                            select @ZSSerial_No=Value from SysSetting where Id = 'BossSerial_No'\r\n\t                            IF(@ZSSerial_No<>'')\r\n\t                            begin\r\n\t\t                            select @ZSSerial_No Guid\r\n\t                            end\r\n                                else\r\n                                begin\r\n                                    update SysSetting set Value='{0}' where Id = 'BossSerial_No'\r\n                                    select '{0}' Guid\r\n                                end\r\n                            end\r\n                            else\r\n                            begin\r\n\t                            insert into SysSetting(Id, Name, Value)\r\n                                                    values('BossSerial_No','正式序列号','{0}')\r\n                                select '{0}' Guid\r\n                            end";

            public static readonly string InsertUpdateSerialNoByZY = "";

            public static readonly string InsertUpdateSerialNoByCX = "";

            public static readonly string InsertUpdateSerialNoByCZZJ = "";

            public static readonly string InsertUpdateSerialNoByMY = "";

            /// <summary>
            /// 获取序列号
            /// </summary>
            public static readonly string GetSerialNo = "select sys_var_value Guid from sys_t_system where sys_var_id = 'ZSSerial_No'";

            /// <summary>
            /// 获取机构号
            /// </summary>
            public static readonly string SelectOrganNo = "select Value,EncryKey,EncryIndex from dbo.SysSoftWareAuth where Name='ReSellerId'";

            #endregion
        }

        #endregion

        #endregion

        #endregion

    }
}

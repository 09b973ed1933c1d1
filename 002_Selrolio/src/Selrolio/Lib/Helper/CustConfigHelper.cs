using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Selrolio.Model.Api;
using Selrolio.Model.Sys;
using Selrolio.Model.Sys.DBHelp;

namespace Selrolio.Lib.Helper
{
    /// <summary>
    /// 商户配置文件：Config\CustConfig.json 保存商户、门店及门店运行设置，Config\CustSetCom.json 保存公共设置，
    /// Config\Rolled.txt 保存本助手的唯一标识
    /// </summary>
    public static class CustConfigHelper
    {
        private const string CustConfigFile = "Config\\CustConfig.json";
        private const string CustSetComFile = "Config\\CustSetCom.json";
        private const string RolledFile = "Config\\Rolled.txt";

        private static readonly object _lock = new object();
        private static List<CustConfigModel> _custConfigs;
        private static CustSetComModel _custSetCom;
        private static string _rolled;

        /// <summary>
        /// 本助手的唯一标识（互斥量、服务名使用），文件不存在时生成
        /// </summary>
        public static string Rolled
        {
            get
            {
                if (_rolled == null)
                {
                    lock (_lock)
                    {
                        if (_rolled == null)
                        {
                            var path = FileHelper.GetCurrentPath(RolledFile);
                            var value = FileHelper.ReadFile(path)?.Trim();
                            if (string.IsNullOrWhiteSpace(value))
                            {
                                value = Guid.NewGuid().ToString("N");
                                FileHelper.WriteFile(path, value);
                            }
                            _rolled = value;
                        }
                    }
                }
                return _rolled;
            }
        }

        /// <summary>
        /// 全部商户配置（首次调用时读取文件）
        /// </summary>
        public static List<CustConfigModel> GetInstrance()
        {
            if (_custConfigs == null)
            {
                lock (_lock)
                {
                    if (_custConfigs == null)
                    {
                        _custConfigs = ReadCustConfigFile();
                    }
                }
            }
            return _custConfigs;
        }

        /// <summary>
        /// 从文件读取商户配置，不使用缓存
        /// </summary>
        public static List<CustConfigModel> ReadCustConfigFile()
        {
            var list = JsonHelper.ToJsonT<List<CustConfigModel>>(FileHelper.ReadFile(FileHelper.GetCurrentPath(CustConfigFile))) ?? new List<CustConfigModel>();
            foreach (var cust in list)
            {
                if (cust.CustConfigBrs == null)
                {
                    cust.CustConfigBrs = new List<CustConfigBrsModel>();
                }
                foreach (var br in cust.CustConfigBrs)
                {
                    if (br.CustSet == null)
                    {
                        br.CustSet = new CustSetModel();
                    }
                    br.CustSet.CustId = cust.CustId;
                    br.CustSet.BranchNo = br.BranchNo;
                }
            }
            return list;
        }

        /// <summary>
        /// 丢弃缓存，下次读取时重新加载文件
        /// </summary>
        public static void ReLoad()
        {
            lock (_lock)
            {
                _custConfigs = null;
                _custSetCom = null;
            }
        }

        public static CustSetComModel GetCustSetComInstrance()
        {
            if (_custSetCom == null)
            {
                lock (_lock)
                {
                    if (_custSetCom == null)
                    {
                        _custSetCom = JsonHelper.ToJsonT<CustSetComModel>(FileHelper.ReadFile(FileHelper.GetCurrentPath(CustSetComFile))) ?? new CustSetComModel();
                    }
                }
            }
            return _custSetCom;
        }

        /// <summary>
        /// 保存商户配置
        /// </summary>
        public static void UpdateCustConfigFile()
        {
            lock (_lock)
            {
                FileHelper.WriteFile(FileHelper.GetCurrentPath(CustConfigFile), JsonHelper.ToJsonStr(GetInstrance(), true));
            }
        }

        /// <summary>
        /// 保存门店运行设置（启用、选中），与商户配置同一文件
        /// </summary>
        public static void UpdateCustSetFile()
        {
            UpdateCustConfigFile();
        }

        public static void UpdateCustSetComFile()
        {
            lock (_lock)
            {
                FileHelper.WriteFile(FileHelper.GetCurrentPath(CustSetComFile), JsonHelper.ToJsonStr(GetCustSetComInstrance(), true));
            }
        }

        /// <summary>
        /// 加入商户门店。返回 "0" 门店已配置过，"1" 已有商户下新增门店，"2" 新增商户。
        /// 新加入的门店启用并成为选中门店
        /// </summary>
        public static string AddAndCheckCustConfig(CustConfigModel custInfo, CustConfigBrsModel brInfo)
        {
            lock (_lock)
            {
                var list = GetInstrance();
                var cust = list.FirstOrDefault(m => m.CustId == custInfo.CustId);
                if (cust != null && cust.CustConfigBrs.Any(m => m.BranchNo == brInfo.BranchNo))
                {
                    return "0";
                }
                foreach (var c in list)
                {
                    foreach (var b in c.CustConfigBrs)
                    {
                        b.CustSet.IsSelect = "0";
                    }
                }
                if (brInfo.CustSet == null)
                {
                    brInfo.CustSet = new CustSetModel();
                }
                brInfo.CustSet.CustId = custInfo.CustId;
                brInfo.CustSet.BranchNo = brInfo.BranchNo;
                brInfo.CustSet.IsEnable = "1";
                brInfo.CustSet.IsSelect = "1";
                if (cust != null)
                {
                    cust.CustConfigBrs.Add(brInfo);
                    return "1";
                }
                if (!custInfo.CustConfigBrs.Contains(brInfo))
                {
                    custInfo.CustConfigBrs.Add(brInfo);
                }
                // 商户只带这一个门店加入
                custInfo.CustConfigBrs.RemoveAll(m => m != brInfo);
                list.Add(custInfo);
                return "2";
            }
        }

        /// <summary>
        /// 门店所属的商户和门店配置
        /// </summary>
        public static Tuple<CustConfigModel, CustConfigBrsModel> GetCustConfig(CustConfigBrsModel br)
        {
            foreach (var cust in GetInstrance())
            {
                foreach (var item in cust.CustConfigBrs)
                {
                    if (ReferenceEquals(item, br))
                    {
                        return Tuple.Create(cust, item);
                    }
                }
            }
            return GetCustConfig(br.CustSet?.CustId ?? 0, br.BranchNo);
        }

        public static Tuple<CustConfigModel, CustConfigBrsModel> GetCustConfig(int custId, string branchNo)
        {
            var cust = GetInstrance().FirstOrDefault(m => m.CustId == custId);
            var br = cust?.CustConfigBrs.FirstOrDefault(m => m.BranchNo == branchNo);
            return br == null ? null : Tuple.Create(cust, br);
        }

        /// <summary>
        /// 当前选中的门店，没有时返回 null
        /// </summary>
        public static Tuple<CustConfigModel, CustConfigBrsModel> GetSelectCustConfig()
        {
            foreach (var cust in GetInstrance())
            {
                foreach (var br in cust.CustConfigBrs)
                {
                    if (br.CustSet?.IsSelect == "1")
                    {
                        return Tuple.Create(cust, br);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 删除商户（连同门店）并保存
        /// </summary>
        public static void RemoveFirstLevel(int custId)
        {
            lock (_lock)
            {
                GetInstrance().RemoveAll(m => m.CustId == custId);
            }
            UpdateCustConfigFile();
        }

        /// <summary>
        /// 删除商户下的一个门店并保存
        /// </summary>
        public static void RemoveSecLevel(int custId, string branchNo)
        {
            lock (_lock)
            {
                var cust = GetInstrance().FirstOrDefault(m => m.CustId == custId);
                cust?.CustConfigBrs.RemoveAll(m => m.BranchNo == branchNo);
            }
            UpdateCustConfigFile();
        }

        /// <summary>
        /// 把商户门店登记到云端；成功时回填云端分配的商户号和 Token
        /// </summary>
        public static bool SetCustBranchInfo(CustConfigModel cust, CustConfigBrsModel br)
        {
            var input = new CustBranchInfo
            {
                CustInfo = new CustInfo
                {
                    CustId = cust.CustId,
                    Token = cust.Token,
                    CustName = cust.CustName,
                    OrganNo = cust.OrganNo,
                    Contact = cust.Contacter,
                    ContactPhone = cust.Mobile,
                    ProductId = cust.ProductCode,
                    ProductIdExt = cust.ProductCodeExt,
                },
                BranchInfo = new BranchInfo
                {
                    CustId = cust.CustId,
                    BranchId = br.BranchNo,
                    BranchName = br.BranchName,
                    BranchType = br.BranchType,
                    ContactPhone = br.Mobile,
                    BranchAddress = br.ShopAddress,
                    BranchDescription = br.BranchDescription,
                    SerialNo = br.SerialNo,
                    OrganNo = cust.OrganNo,
                    SynStatus = 1,
                },
            };
            var result = HttpHelper.PostHttp<KmmResult<SetCustBranchInfoRes>>(null, AppConfigHelper._baseUrl + "/api/base/ClientSync/SetCustBranchInfo", input);
            if (result.Item1 && result.Item2?.code == "0000" && result.Item2.data != null && result.Item2.data.ResVal)
            {
                cust.CustId = result.Item2.data.CustId;
                cust.Token = result.Item2.data.Token;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 拆开门店的数据库连接串；connStr 为空时取门店配置的连接串
        /// </summary>
        public static DBConnectModel GetDBInfoByCustConfig(CustConfigBrsModel br, string connStr)
        {
            var builder = new SqlConnectionStringBuilder(connStr ?? br?.SqlConStr ?? string.Empty);
            return new DBConnectModel
            {
                ServiceName = builder.DataSource,
                DataBaseName = builder.InitialCatalog,
                LoginType = builder.IntegratedSecurity ? "0" : "1",
                LoginName = builder.UserID,
                LoginPass = builder.Password,
            };
        }
    }
}

/*
 * Collects the identity and current version that the upgrade check sends to the server. GetCheck
 * reads the version code from Xml\Version.xml. From Config\SystemSetConfig.xml it takes either the
 * whole text of GroupSerialNo.dat, when the product code is 15, or the client and shop codes
 * otherwise. Any file that is missing leaves its fields null.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using JalvaRen.Middleware.Common.Component.Common.Imp;

namespace JalvaRen.Middleware.Update.Upgrade
{
    public class CheckModel
    {
        /// <summary>
        /// 版本编码
        /// </summary>
        public string VersionCode { get; set; }
        /// <summary>
        /// 商户号[区分版本的关键]
        /// </summary>
        public int? CustId { get; set; }
        /// <summary>
        /// 门店号[区分版本的关键]
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 部署Key[区分版本 CustId#BranchNo或BranchKey码]
        /// </summary>
        public string GroupSerialNo { get; set; }
    }
    public class CheckPluginImp
    {
        /// <summary>
        /// 获取检测信息
        /// </summary>
        public static CheckModel GetCheck()
        {
            CheckModel result = new CheckModel();
            var version = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Xml\Version.xml");
            if (File.Exists(version))
            {
                // FileShare.ReadWrite lets the file be read while another process has it open for
                // writing; only VersionCode is kept from the deserialized object.
                using (FileStream fileStream = File.Open(version, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var obj = SerializerHelper.XmlDeserializer<CheckModel>(fileStream);
                    result.VersionCode = obj.VersionCode;
                }
            }
            var configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\SystemSetConfig.xml");
            if (File.Exists(configPath))
            {
                XmlDocument systemDoc = new XmlDocument();
                systemDoc.Load(configPath);
                //检查商户与门店信息
                if (XmlAnalysisHelper.GetNodeListText(systemDoc, "SystemSetConfigModel/Product/Code").FirstOrDefault() == "15")
                {
                    var mulFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"GroupSerialNo.dat");
                    if (File.Exists(mulFilePath))
                    {
                        using (FileStream stream = new FileStream(mulFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                // The file text is used verbatim as the deployment key, including
                                // any trailing newline or spaces.
                                string serialNo = reader.ReadToEnd();

                                result.GroupSerialNo = serialNo ?? "";
                            }
                        }
                    }
                }
                else
                {
                    // Convert.ToInt32 turns a missing ClientCode (null) into 0 rather than leaving
                    // CustId null, and throws FormatException for non-numeric text, which the
                    // catch in GetUpdateInfo handles.
                    result.CustId = Convert.ToInt32(XmlAnalysisHelper.GetNodeListText(systemDoc, "SystemSetConfigModel/ShopInfo/ClientInfoSet/ClientCode").FirstOrDefault());
                    // BranchNo stays null when the ShopCode node is absent, because FirstOrDefault
                    // on an empty list yields null.
                    result.BranchNo = XmlAnalysisHelper.GetNodeListText(systemDoc, "SystemSetConfigModel/ShopInfo/ShopInfoSet/ShopCode").FirstOrDefault();
                }
            }

            return result;
        }
    }
}

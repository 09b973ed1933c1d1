/*
 * Runs the ERP launch path. It reads the database and shop values from the saved ERP settings
 * file, builds a database configuration from them and starts it, then continues with the plain exe
 * startup. StartUp overwrites the data source, database name, product code, customer name and
 * branch name. The login name, password and ProductCodeExt keep their initial values. StartUp
 * needs the settings file to have loaded: with a null CurrentObj, the first property read throws.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.UI.Control.ErpStartUp;

namespace JalvaRen.Middleware.StartUp
{
    /// <summary>
    /// ERP开发模式方式
    /// </summary>
    public class ErpStartUpType:AbsStartUpType
    {
        /// <summary>
        /// 产品标记
        /// </summary>
        private string ProductCode { get; set; } = "27";


        private string ProductCodeExt { get; set; } = "";

        /// <summary>
        /// 数据据库连接
        /// </summary>
        private string DataSource { get; set; } = "dbhost.example\\inst";

        /// <summary>
        /// 数据库登录账号
        /// </summary>
        private string LoginName { get; set; } = "dbuser";

        /// <summary>
        /// 数据库登录密码
        /// </summary>
        private string LoginPass { get; set; } = "<password>";

        /// <summary>
        /// 数据库名称
        /// </summary>
        private string DataBaseName { get; set; } = "ys_kh";

        /// <summary>
        /// 客户名称
        /// </summary>
        private string CustName { get; set; } = "TestName";

        /// <summary>
        /// 分支机构名称
        /// </summary>
        private string BranchName { get; set; } = "门店";

        public override void StartUp()
        {
            // CurrentObj comes from the helper's first-access load of the XML file in the base
            // directory.
            ERPYunShangZhuShouTransDTO obj = ERPYunShangZhuShouTransDTOHelper.Current.CurrentObj;
            //取得ERP的数据 固定可用exe启动了
            DataSource = obj.DataSource;
            DataBaseName = obj.DataBaseName;
            ProductCode = obj.ProductNo;
            CustName = obj.CustName;
            BranchName = obj.BranchName;

            LogWriter.Current.WriteText(AllowLogType.Debug, "ErpStartUpType StartUp", DataSource+","+ DataBaseName + "," + ProductCode + "," + CustName);
            //启动助手
            ///中间件启动方式依赖ERP启动方式
            ///开启监听等DCOM ERP调用方式的下载使用xml替代 使用bat作ERP调用方式
            AbsDBConfig config = AbsDBConfig.Create(DataSource, LoginName, LoginPass,
                DataBaseName, ProductCode, ProductCodeExt,
                CustName,BranchName);
            // The database configuration is started first; the exe startup below runs only after
            // this call returns.
            config.StartUp();

            // CreateExeStartUp always returns an ExeStartUpType, so the ERP path ends in the same
            // startup as a plain launch.
            AbsStartUpType exeStartUpType = AbsStartUpType.CreateExeStartUp();
            exeStartUpType.StartUp();
        }
    }
}

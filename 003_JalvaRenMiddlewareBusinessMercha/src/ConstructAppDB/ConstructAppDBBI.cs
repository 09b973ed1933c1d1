/*
 * Builds SQLite app databases, fills their tables through one business class per table, and passes
 * the files to an upload helper. Start is the single-request path: under a lock keyed by customer
 * and branch it creates the file and tables, fully fills them and uploads, setting APIStatusHelper
 * status codes along the way. WholeConStructAppDB does the same create, full fill and upload for
 * every path from GetDBPath. IncrementConStructAppDB runs an incremental fill on the existing
 * files and then uploads. The table layout comes from the shared TableInfo script, and the fill
 * order is fixed in ToWholeFillData and ToIncrementconstructFillData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using System.Configuration;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.Branch;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.Cashier;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.DeliveryClassPrice;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.DeliveryPrice;

using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.ItemBarcode;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.ItemBranchPrice;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.ItemCls;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.ItemSMPrice;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.ItemSup;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.ItemUnit;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.CustPrice;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.Customer;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.Operator;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.OperGrant;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.SpecPrice;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.SupInfo;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.System;
using JalvaRen.Middleware.Common.Component.Data.Sqlite;
using JalvaRen.Middleware.Business.MerchantAssistant.ItemInfo;
using JalvaRen.Middleware.Data.MerchantAssistant.AppDBFilePathDI;
using JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.RespDTO;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.FileUpload.AppDBFile;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MsSql.Factory;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB
{
    /// <summary>
    /// Holds no per-request state: each method takes its customer, branch and path from the request
    /// or from the DBPathModel entries it fetches. That lets the one shared instance serve
    /// different customers.
    /// </summary>
    public class ConStructAppDBBI
    {
        /// <summary>
        /// Fallback for _workInterval, used only in its string form when the ConStructAppDBJob
        /// setting is missing.
        /// </summary>
        private static int time = 43200000;
        /// <summary>
        /// Read when the instance is built. A missing setting yields time's value, while a present
        /// but non-numeric value makes Convert.ToInt32 throw FormatException, which then surfaces
        /// from the first Instance access.
        /// </summary>
        private int _workInterval = Convert.ToInt32(ConfigurationManager.AppSettings["ConStructAppDBJob"] ?? time.ToString());
        /// <summary>
        /// Backing field for Instance; it stays null until the first access.
        /// </summary>
        private static ConStructAppDBBI instanse = null;
        public static ConStructAppDBBI Instance
        {
            get
            {
                // Created on the first read and reused afterwards, so TableInfo and _workInterval
                // belong to every caller that goes through Instance.
                if (instanse == null)
                {
                    instanse = new ConStructAppDBBI();
                }
                return instanse;
            }
        }

        /// <summary>
        /// Entry point for a single-request build. The lock key joins CustId and BranchNo; for
        /// example, CustId 12 and BranchNo "001" give "AppDB12#001". Requests with the same
        /// customer and branch therefore ask for the same key.
        /// </summary>
        public void Start(ConStructAppDBParm req)
        {
            ConStructAppDBParm  r= req;
            //添加客户级别的lock后，保证若生成和补丁出现请求时，不会同时进行生成和补丁操作
            Monitor.Enter(JalvaRen.Middleware.Common.Component.Common.Imp.LockHelper.GetLock("AppDB"+req.CustId+"#"+req.BranchNo));
            // ConStructAppDB1 catches its own exceptions. This catch therefore only sees what
            // escapes from that catch block, such as a failure while setting the "-1" status or
            // writing the log.
            try
            {
                ConStructAppDB1(r);
            }
            catch (Exception msg)
            {
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "ConStructAppDBBI", " Start：" + msg.Message + msg.StackTrace);
            }
            finally
            {
                // The key is rebuilt from the same fields. Exit reaches the object Enter took only
                // if GetLock returns the same object for an equal key; otherwise Monitor.Exit
                // throws SynchronizationLockException. Exit sits in finally, so a throwing build
                // does not leave the lock held.
                Monitor.Exit(JalvaRen.Middleware.Common.Component.Common.Imp.LockHelper.GetLock("AppDB" + req.CustId + "#" + req.BranchNo));
            }
        }

        /// <summary>
        /// 生成app数据库
        /// </summary>
        public void ConStructAppDB1(ConStructAppDBParm req)
        {
            // Runs path lookup, table creation, full fill and upload in that order, and each step
            // relies on the previous one having produced the file. The first GetDBPath1 result is
            // discarded; CreateDB1 and FillData1 each look the path up again for the same request.
            try
            {
                //1.1生成app数据库文件
                AbsAppDBFilePathDI.Create().GetDBPath1(req);
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "ConStructAppDB", "begin CreateDB1");
                CreateDB1(req);
                //1.2填充数据
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "ConStructAppDB", "begin FillData1");
                // Runs only after CreateDB1 has rebuilt every table, since the fill writes into
                // the tables the TableInfo script just created.
                FillData1(req);
                //1.3压缩文件上传
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "ConStructAppDB", "begin Upload1");
                Upload1(req);
                //1.4 生成完毕，设置状态
                APIStatusHelper.Current.SetAppDBStatus(req.CustId.ToString(), req.BranchNo, "26", "完成上传数据库到服务器");
               
            }
            catch (Exception ex)
            {
                // Any failure in path lookup, table creation or filling sets status "-1", using
                // the Soon variant, with the message and stack trace. Upload1 logs and rethrows
                // its exceptions, so an upload failure also reaches here and status "26" is not set.
                APIStatusHelper.Current.SetAppDBStatusSoon(req.CustId.ToString(), req.BranchNo, "-1", "异常原因：" + ex.Message + ex.StackTrace);
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "ConStructAppDB", " ConStructAppDB失败：" + ex.Message + ex.StackTrace);
            }

        }


        /// <summary>
        /// 生成增量补丁
        /// </summary>
        public void IncrementConStructAppDB()
        {
            // No tables are created and no request-level status is set here; the incremental fill
            // writes into the files at the GetDBPath paths as they already are. Upload swallows
            // its own exceptions, so this catch sees only fill failures, and those skip the upload
            // for every path.
            try
            {
                //2.1填充增量数据
                IncrementFillData();
                //1.2压缩文件上传
                Upload();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "IncrementConStructAppDB", " IncrementConStructAppDB失败：" + ex.Message + ex.StackTrace);
            }

        }


        /// <summary>
        /// 生成整包补丁
        /// </summary>

        public void WholeConStructAppDB()
        {
            // Recreates and fully fills every path from GetDBPath before uploading any of them. An
            // exception in CreateDB or FillData for one path stops the remaining paths and skips
            // Upload, and only a log entry records it.
            try
            {
                //整包补丁  
                //1.1新建数据库    
                CreateDB();
                //1.2整包填充数据
                FillData();
                //1.3压缩文件上传
                Upload();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "ConStructAppDB", " ConStructAppDB失败：" + ex.Message + ex.StackTrace);
            }

        }






        #region     生成数据库
     
        /// <summary>
        /// Sets status "1", creates the database file at the request's path, sets status "2", then
        /// runs TableInfo on it. When GetDBPath1 returns no model, the null-conditional passes a
        /// null path on to SqliteUtil.
        /// </summary>
        public void CreateDB1(ConStructAppDBParm req)
        {

            APIStatusHelper.Current.SetAppDBStatus(req.CustId, req.BranchNo, "1", "开始生成App数据库文件");
            DBPathModel db = AbsAppDBFilePathDI.Create().GetDBPath1(req);
            SqliteUtil.NewDbFile(db?.DBPath);
            APIStatusHelper.Current.SetAppDBStatus(req.CustId, req.BranchNo, "2", "开始生成App数据库表");
            // TableInfo drops each table before creating it. Running this on an existing file
            // therefore replaces its tables and discards the rows in them.
            SqliteUtil.NewTable(db?.DBPath, TableInfo);
        }

      
        /// <summary>
        /// Same as CreateDB1 but for every path from GetDBPath and with no status updates. Paths
        /// are handled one after another, and a failure on one leaves the later ones untouched.
        /// </summary>
        public void CreateDB()
        {
            List<DBPathModel> dbPaths = AbsAppDBFilePathDI.Create().GetDBPath();
            foreach (var item in dbPaths)
            {
                SqliteUtil.NewDbFile(item.DBPath);
                SqliteUtil.NewTable(item.DBPath, TableInfo);
            }
        }

        /// <summary>
        /// One script shared by CreateDB and CreateDB1. For each table it drops and then creates
        /// it, and it ends by seeding SystemStamp with 16 rows: 15 with value -1 and cashier with
        /// 0. As a public mutable field on the shared instance, any change to it changes the schema
        /// of every later build.
        /// </summary>
        public string TableInfo = @"
-- ----------------------------
-- Table structure for android_metadata
-- ----------------------------
DROP TABLE IF EXISTS `main`.`android_metadata`;
CREATE TABLE android_metadata (locale TEXT);

-- ----------------------------
-- Table structure for BranchInfo
-- ----------------------------
DROP TABLE IF EXISTS `main`.`BranchInfo`;
CREATE TABLE `BranchInfo` (`BranchId` TEXT PRIMARY KEY NOT NULL ,`BranchName` TEXT,`BranchMan` TEXT,`Address` TEXT,`BranchTel` TEXT,`DisplayFlag` TEXT,`Property` TEXT,`Dispatching` TEXT,`UpbranchId` TEXT,`LogbranchId` TEXT,`DeliveryPriceClass` TEXT,`DeliveryPriceDiscount` REAL NOT NULL );

-- ----------------------------
-- Table structure for ClientInfo
-- ----------------------------
DROP TABLE IF EXISTS `main`.`ClientInfo`;
CREATE TABLE `ClientInfo` (`CustId` TEXT PRIMARY KEY NOT NULL ,`CustName` TEXT NOT NULL ,`OrderMan` TEXT,`Address` TEXT,`Telephone` TEXT,`Zip` TEXT,`Fax` TEXT,`LinkMan` TEXT,`PyStr` TEXT,`PifaPriceClass` TEXT,`PifaPriceDiscount` REAL NOT NULL ,`RegionNo` TEXT,`Memo` TEXT,`Status` TEXT,`UpFlag` TEXT,`NumberCode` TEXT,`LastSalesDate` TEXT);

-- ----------------------------
-- Table structure for CustPrice
-- ----------------------------
DROP TABLE IF EXISTS `main`.`CustPrice`;
CREATE TABLE `CustPrice` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`ItemId` TEXT,`BranchId` TEXT,`CustId` TEXT,`PriceType` TEXT,`CustPrice` TEXT,`Discount` TEXT,`UnitNo` TEXT);

-- ----------------------------
-- Table structure for DeliverySpecPrice
-- ----------------------------
DROP TABLE IF EXISTS `main`.`DeliverySpecPrice`;
CREATE TABLE `DeliverySpecPrice` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`ItemId` TEXT,`BranchId` TEXT,`Barcode` TEXT,`SpecialType` TEXT,`SpePrice` REAL NOT NULL ,`Discount` REAL NOT NULL ,`StartDate` TEXT,`EndDate` TEXT,`UnitNo` TEXT,`UnitFactor` TEXT,`ApproveDate` TEXT,`MinQty` REAL NOT NULL );

-- ----------------------------
-- Table structure for DetailBean
-- ----------------------------
DROP TABLE IF EXISTS `main`.`DetailBean`;
CREATE TABLE `DetailBean` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`ItemId` TEXT,`FlowId` TEXT,`SheetNo` TEXT,`ItemSubno` TEXT,`UnitNo` TEXT,`UnitFactor` REAL NOT NULL ,`ActuralPrice` REAL NOT NULL ,`ActuralQty` REAL NOT NULL ,`OriginalPrice` REAL NOT NULL ,`OriginalQty` REAL NOT NULL ,`SubAmt` REAL NOT NULL ,`ProductDate` TEXT,`OldFlowId` TEXT,`LifecycleFlag` TEXT,`SupNo` TEXT,`ItemClsId` TEXT,`CeckdDate` TEXT,`ReCheckFlag` TEXT,`FreshFlag` TEXT,`VipPrice` REAL NOT NULL ,`VipPrice2` REAL NOT NULL ,`VipPrice3` REAL NOT NULL ,`ItemBrandId` TEXT,`ItemName` TEXT,`ItemSize` TEXT,`RetailPrice` REAL NOT NULL ,`SalesPrice` REAL NOT NULL ,`PurchasePrice` REAL NOT NULL ,`itemPrice` REAL NOT NULL ,`supName` TEXT,`DeliveryPrice` REAL NOT NULL ,`PoolFlag` TEXT,`CtrlStockFlag` TEXT,`ItemType` TEXT,`ResItem` TEXT,`MinSalePrice` REAL NOT NULL ,`DeductRate` REAL NOT NULL ,`Msg` TEXT,`ResAmt` REAL NOT NULL ,`Ret` TEXT,`SpecFlag` TEXT,`SpecFlowId` TEXT,`sourceSpecFlag` TEXT,`giveAway` INTEGER NOT NULL ,`OldPurchasePrice` REAL NOT NULL ,`NewPurchasePrice` REAL NOT NULL ,`OldRetailPrice` REAL NOT NULL ,`NewRetailPrice` REAL NOT NULL ,`OldSalesPrice` REAL NOT NULL ,`NewSalesPrice` REAL NOT NULL ,`OldVipPrice` REAL NOT NULL ,`NewVipPrice` REAL NOT NULL ,`OldVipPrice2` REAL NOT NULL ,`NewVipPrice2` REAL NOT NULL ,`OldVipPrice3` REAL NOT NULL ,`NewVipPrice3` REAL NOT NULL ,`OldDeliveryPrice` REAL NOT NULL ,`NewDeliveryPrice` REAL NOT NULL ,`OrderKind` TEXT,`Fresh` INTEGER NOT NULL ,`SELECT` INTEGER NOT NULL );

-- ----------------------------
-- Table structure for Item
-- ----------------------------
DROP TABLE IF EXISTS `main`.`Item`;
CREATE TABLE `Item` (`ItemId` TEXT PRIMARY KEY NOT NULL ,`Barcode` TEXT,`Name` TEXT,`SubName` TEXT,`ItemClsId` TEXT,`ItemBrand` TEXT,`ItemDeptno` TEXT,`ItemSize` TEXT,`UnitNo` TEXT,`PurchasePrice` REAL NOT NULL ,`SalesPrice` REAL NOT NULL ,`RetailPrice` REAL NOT NULL ,`SupNo` TEXT,`SupName` TEXT,`PyStr` TEXT,`ShelfName` TEXT,`FreshFlag` TEXT,`LifecycleFlag` TEXT,`DeliveryPrice` REAL NOT NULL ,`PoolFlag` TEXT,`CtrlStockFlag` TEXT,`ItemType` TEXT,`PsSpec` TEXT,`VipPrice` REAL NOT NULL ,`VipPrice2` REAL NOT NULL ,`VipPrice3` REAL NOT NULL );

-- ----------------------------
-- Table structure for ItemBarcode
-- ----------------------------
DROP TABLE IF EXISTS `main`.`ItemBarcode`;
CREATE TABLE `ItemBarcode` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`ItemNo` TEXT,`ItemSubno` TEXT);

-- ----------------------------
-- Table structure for ItemBranchPrice
-- ----------------------------
DROP TABLE IF EXISTS `main`.`ItemBranchPrice`;
CREATE TABLE `ItemBranchPrice` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`ItemId` TEXT,`BranchId` TEXT,`Barcode` TEXT,`PurchasePrice` REAL NOT NULL ,`SalesPrice` REAL NOT NULL ,`RetailPrice` REAL NOT NULL ,`UnitNo` TEXT,`VipPrice` REAL NOT NULL ,`VipPrice2` REAL NOT NULL ,`VipPrice3` REAL NOT NULL );

-- ----------------------------
-- Table structure for ItemCls
-- ----------------------------
DROP TABLE IF EXISTS `main`.`ItemCls`;
CREATE TABLE `ItemCls` (`ItemClsNo` TEXT PRIMARY KEY NOT NULL ,`ItemClsParentNo` TEXT,`ItemClsName` TEXT,`ItemClsLevel` TEXT);

-- ----------------------------
-- Table structure for ItemDeliveryClassPrice
-- ----------------------------
DROP TABLE IF EXISTS `main`.`ItemDeliveryClassPrice`;
CREATE TABLE `ItemDeliveryClassPrice` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`ItemId` TEXT,`PriceClass` TEXT,`Type` TEXT,`DeliveryPrice` REAL NOT NULL ,`Discount` REAL NOT NULL ,`SysClass` TEXT);

-- ----------------------------
-- Table structure for ItemDeliveryPrice
-- ----------------------------
DROP TABLE IF EXISTS `main`.`ItemDeliveryPrice`;
CREATE TABLE `ItemDeliveryPrice` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`ItemId` TEXT,`BranchId` TEXT,`Type` TEXT,`DeliveryPrice` REAL NOT NULL ,`Discount` REAL NOT NULL );

-- ----------------------------
-- Table structure for ItemSmprice
-- ----------------------------
DROP TABLE IF EXISTS `main`.`ItemSmprice`;
CREATE TABLE `ItemSmprice` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`ItemId` TEXT,`PriceClass` TEXT,`SalesPrice` REAL NOT NULL,`ItemSubno` TEXT );

-- ----------------------------
-- Table structure for ItemSup
-- ----------------------------
DROP TABLE IF EXISTS `main`.`ItemSup`;
CREATE TABLE `ItemSup` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`ItemId` TEXT,`Barcode` TEXT,`SupId` TEXT,`BranchId` TEXT,`PurchasePrice` TEXT);

-- ----------------------------
-- Table structure for ItemUnit
-- ----------------------------
DROP TABLE IF EXISTS `main`.`ItemUnit`;
CREATE TABLE `ItemUnit` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`ItemId` TEXT,`ItemSubno` TEXT,`UnitFactor` REAL NOT NULL ,`UnitNo` TEXT,`SalesPrice` REAL NOT NULL ,`RetailPrice` REAL NOT NULL ,`PurchasePrice` REAL NOT NULL ,`VipPrice` REAL NOT NULL ,`VipPrice2` REAL NOT NULL ,`VipPrice3` REAL NOT NULL,`ItemName` TEXT );

-- ----------------------------
-- Table structure for Operator
-- ----------------------------
DROP TABLE IF EXISTS `main`.`Operator`;
CREATE TABLE `Operator` (`OperId` TEXT PRIMARY KEY NOT NULL ,`OperName` TEXT,`OperPw` TEXT,`OperStatus` TEXT,`OperGrant` TEXT,`OperRole` TEXT,`PriceRange` TEXT,`Tel` TEXT,`GrantBranch` TEXT,`GrantSup` TEXT,`GrantCls` TEXT);

-- ----------------------------
-- Table structure for OperGrant
-- ----------------------------
DROP TABLE IF EXISTS `main`.`OperGrant`;
CREATE TABLE `OperGrant` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`OperId` TEXT,`FuncId` TEXT,`GrantString` TEXT);

-- ----------------------------
-- Table structure for PosCashier
-- ----------------------------
DROP TABLE IF EXISTS `main`.`PosCashier`;
CREATE TABLE `PosCashier` (`CashierId` TEXT PRIMARY KEY NOT NULL ,`CashierName` TEXT,`CashierPw` TEXT,`SpecFlag` TEXT);

-- ----------------------------
-- Table structure for PosPayssDetailBean
-- ----------------------------
DROP TABLE IF EXISTS `main`.`PosPayssDetailBean`;
CREATE TABLE `PosPayssDetailBean` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`SheetNo` TEXT NOT NULL ,`flowId` TEXT,`PayWay` TEXT,`PayAmt` REAL NOT NULL ,`CoinNo` TEXT,`SellWay` TEXT,`TradeNo` TEXT,`FreeFlag` TEXT);

-- ----------------------------
-- Table structure for PosSalessDetailBean
-- ----------------------------
DROP TABLE IF EXISTS `main`.`PosSalessDetailBean`;
CREATE TABLE `PosSalessDetailBean` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`SheetNo` TEXT NOT NULL ,`flowId` TEXT,`ItemNo` TEXT,`itemName` TEXT,`ItemSubno` TEXT,`SourcePrice` REAL NOT NULL ,`SalePrice` REAL NOT NULL ,`SaleQty` REAL NOT NULL ,`SaleAmt` REAL NOT NULL ,`DeductRate` TEXT,`SpecFlag` TEXT,`SpecFlowId` TEXT,`ItemClsNo` TEXT,`ResItem` TEXT,`isFresh` INTEGER NOT NULL );

-- ----------------------------
-- Table structure for PosSalessMasterBean
-- ----------------------------
DROP TABLE IF EXISTS `main`.`PosSalessMasterBean`;
CREATE TABLE `PosSalessMasterBean` (`SheetNo` TEXT PRIMARY KEY NOT NULL ,`BranchNo` TEXT,`VipNo` TEXT,`SaleAmt` REAL NOT NULL ,`CashierNo` TEXT,`OperDate` TEXT,`CashNo` TEXT,`UpFlag` TEXT,`Memo` TEXT,`newJf` REAL NOT NULL ,`totalJf` REAL NOT NULL ,`upEroMsg` TEXT,`upLoadEroNum` INTEGER NOT NULL );

-- ----------------------------
-- Table structure for SpecPrice
-- ----------------------------
DROP TABLE IF EXISTS `main`.`SpecPrice`;
CREATE TABLE `SpecPrice` (`id` INTEGER PRIMARY KEY AUTOINCREMENT ,`BranchId` TEXT,`ItemId` TEXT,`Barcode` TEXT,`SpecialType` TEXT,`SpePrice` REAL NOT NULL ,`Discount` REAL NOT NULL ,`StartDate` TEXT,`EndDate` TEXT,`SaleQnty` REAL NOT NULL ,`SoldQnty` REAL NOT NULL ,`Sn` INTEGER NOT NULL ,`UnitNo` TEXT);
 

-- ----------------------------
-- Table structure for SupInfo
-- ----------------------------
DROP TABLE IF EXISTS `main`.`SupInfo`;
CREATE TABLE `SupInfo` (`SupId` TEXT PRIMARY KEY NOT NULL ,`SupName` TEXT NOT NULL ,`py_str` TEXT,`OrderMan` TEXT);

-- ----------------------------
-- Table structure for SysSetting
-- ----------------------------
DROP TABLE IF EXISTS `main`.`SysSetting`;
CREATE TABLE `SysSetting` (`SysVarId` TEXT PRIMARY KEY NOT NULL ,`SysVarName` TEXT,`SysVarValue` TEXT);

-- ----------------------------
-- Table structure for SystemStamp
-- ----------------------------
DROP TABLE IF EXISTS `main`.`SystemStamp`;
CREATE TABLE `SystemStamp` (`ParamCode` TEXT PRIMARY KEY NOT NULL ,`ParamValue` TEXT,`Describle` TEXT);

-- ----------------------------
-- Table structure for TEST_BEAN
-- ----------------------------
DROP TABLE IF EXISTS `main`.`TEST_BEAN`;
CREATE TABLE `TEST_BEAN` (`cFood_C` TEXT PRIMARY KEY NOT NULL ,`cFood_N` TEXT);

INSERT INTO `main`.`SystemStamp` VALUES ('item', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('itembarcode', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('itemsup', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('itemunit', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('itemprice', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('itemsmprice', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('custprice', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('branch', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('supcust', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('operator', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('cashier', 0, null);
INSERT INTO `main`.`SystemStamp` VALUES ('client', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('deliveryclassprice', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('deliveryprice', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('deliveryspec', -1, null);
INSERT INTO `main`.`SystemStamp` VALUES ('itemsupprice', -1, null);
";

        #endregion
        #region   数据填充   非新配送全量填充
        /// <summary>
        /// Full fill for every path from GetDBPath, one at a time. An exception in one path leaves
        /// the later paths unfilled and propagates to the caller.
        /// </summary>
        public void FillData()
        {
            //数据填充
            List<DBPathModel> dbPaths = AbsAppDBFilePathDI.Create().GetDBPath();
            foreach (var item in dbPaths)
            {
                ToWholeFillData(item);
            }

        }

        /// <summary>
        /// Incremental counterpart of FillData over the same path list. It uses
        /// ToIncrementconstructFillData, which sets no statuses and touches fewer tables.
        /// </summary>
        public  void IncrementFillData()
        {
            List<DBPathModel> dbPaths = AbsAppDBFilePathDI.Create().GetDBPath();
            foreach (var item in dbPaths)
            {
                ToIncrementconstructFillData(item);
            }

        }

     
        //1.2生成app数据库-新配送
        public void FillData1(ConStructAppDBParm req)
        {
            //数据填充
            APIStatusHelper.Current.SetAppDBStatus(req.CustId, req.BranchNo, "3", "开始填充App数据库表");
            // The path is looked up again from the request rather than passed in from CreateDB1.
            // Both calls must get the same path from GetDBPath1 for the fill to reach the file
            // just created.
            DBPathModel dbPath = AbsAppDBFilePathDI.Create().GetDBPath1(req);
            ToWholeFillData(dbPath);
        }



        //非新配送全量
        public void Upload()
        {
            //压缩上传
            try
            {
                // Reads GetZipedDBPath, not GetDBPath, so it sends the files that list names,
                // while the fill methods write to the paths in the GetDBPath list.
                List<DBPathModel> dbPaths = AbsAppDBFilePathDI.Create().GetZipedDBPath();
                foreach (var item in dbPaths)
                {
                    // ToUpload runs sequentially. An exception from one entry ends the loop and
                    // leaves the later entries unsent.
                    ToUpload(item);
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so IncrementConStructAppDB and
                // WholeConStructAppDB finish normally even when an upload fails.
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:AbsLogUploadHelper", ex.Message + ex.StackTrace);
            }
        }

        //新配送
        public void Upload1(ConStructAppDBParm req)
        {
            //压缩上传
            try
            {
                // The zipped path for this request. If it comes back null, the dereference below
                // throws and the exception is logged and rethrown.
                DBPathModel dbPath = AbsAppDBFilePathDI.Create().GetZipedDBPath1(req);
                // Status "22" uses the customer and branch from the returned model rather than
                // from req.
                APIStatusHelper.Current.SetAppDBStatus(dbPath.CustId, dbPath.BranchNo, "22", "开始上传数据库到服务器");     
                ToUpload(dbPath);
            }
            catch (Exception ex)
            {
                // Logged here and again in ConStructAppDB1's catch, so one failed upload produces
                // two log entries.
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:AbsLogUploadHelper", ex.Message + ex.StackTrace);
                throw;
            }
        }

        #endregion


        /// <summary>
        /// Configures one upload helper per file and starts it. CustId is parsed with int.Parse, so
        /// a non-numeric CustId throws FormatException before BeginUpLoad runs.
        /// </summary>
        private void ToUpload(DBPathModel item)
        {
            //压缩上传
            AbsUploadHelper obj = AbsUploadHelper.CreateUploadHelper();
            // Only product code "15" gets a serial number; for other codes SerialNo keeps whatever
            // value CreateUploadHelper gave it.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                obj.SerialNo = DataFactory.CreateDataBase().InsertUpdateSerialByConfig("15", null, null);
            }
            obj.CustId = int.Parse(item.CustId);
            obj.BranchNo = item.BranchNo;
            // The helper's LogFilePath field carries the database file path.
            obj.LogFilePath = item.DBPath;
            obj.BeginUpLoad();

        }

        /// <summary>
        /// Fills every table of one database in a fixed order, setting status codes "4" through
        /// "21" before the step each one announces. The last status seen therefore shows which
        /// table was being filled when a failure stopped the run. An exception from any step ends
        /// the method and leaves the later tables as they were. CashierBI, ItemBranchPriceBI,
        /// ItemSMPriceBI, OperatorBI, OperGrantBI and SpecPriceBI also receive BranchNo.
        /// </summary>
        public void ToWholeFillData(DBPathModel item)
        {

            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "4", "开始填充App数据库,门店表");
            BranchBI.Create().WholeConstruct(item.CustId, item.DBPath);
            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "5", "开始填充App数据库,收银员表");
            CashierBI.Create().WholeConstruct(item.CustId, item.DBPath, item.BranchNo);

            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "6", "开始填充App数据库，客户表");
            CustomerBI.Create().WholeConstruct(item.CustId, item.DBPath);

            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "7", "开始填充App数据库，商户价格表");
            CustPriceBI.Create().WholeConstruct(item.CustId, item.DBPath);

            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "8", "开始填充App数据库，配送类别价格表");
            DeliveryClassPriceBI.Create().WholeConstruct(item.CustId, item.DBPath);


            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "9", "开始填充App数据库，配送价格表");
            DeliveryPriceBI.Create().WholeConstruct(item.CustId, item.DBPath);



            // No status is set for this fill, so status "9" remains in place while it runs.
            DeliverySpecPrice.DeliverySpecPriceBI.Create().WholeConstruct(item.CustId, item.DBPath);


            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "10", "开始填充App数据库，商品表");        
            ItemInfoBI.Create().WholeConstruct(item.CustId, item.DBPath);



            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "11", "开始填充App数据库，商品条码表");
            ItemBarcodeBI.Create().WholeConstruct(item.CustId, item.DBPath);



            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "12", "开始填充App数据库，商品价格表");
            ItemBranchPriceBI.Create().WholeConstruct(item.CustId, item.DBPath, item.BranchNo);



            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "13", "开始填充App数据库，商品类别表");
            ItemClsBI.Create().WholeConstruct(item.CustId, item.DBPath);



            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "14", "开始填充App数据库,商品特价表");
            ItemSMPriceBI.Create().WholeConstruct(item.CustId, item.DBPath, item.BranchNo);



            // For product codes "27", "2" and "9", status "15" is still set but ItemSupBI is not
            // called, so the ItemSup table is left as it was. Every other code fills it.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "27" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "2" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code =="9")
            {
                APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "15", "开始填充App数据库，商品规格表");            
            }
            else
            {
                APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "15", "开始填充App数据库，商品供应商表");
                ItemSupBI.Create().WholeConstruct(item.CustId, item.DBPath);
            }



            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "16", "开始填充App数据库，商品规格表");
            // Status "16" follows whichever branch ran above, so the status sequence has no gap.
            ItemUnitBI.Create().WholeConstruct(item.CustId, item.DBPath);



            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "17", "开始填充App数据库，操作员表");
            OperatorBI.Create().WholeConstruct(item.CustId, item.DBPath, item.BranchNo);



            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "18", "开始填充App数据库，操作员权限表");
            OperGrantBI.Create().WholeConstruct(item.CustId, item.DBPath, item.BranchNo);


            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "19", "开始填充App数据库，配送特价表");
            SpecPriceBI.Create().WholeConstruct(item.CustId, item.DBPath, item.BranchNo);



            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "20", "开始填充App数据库，供应商信息表");
            SupInfoBI.Create().WholeConstruct(item.CustId, item.DBPath);




            APIStatusHelper.Current.SetAppDBStatus(item.CustId, item.BranchNo, "21", "开始填充App数据库，系统表");
            // The system table fill runs last, after all data tables. Status "21" is the final
            // status this method sets; callers such as ConStructAppDB1 set the later ones.
            SystemBI.Create().WholeConstruct(item.CustId, item.DBPath);            
           


        }


        /// <summary>
        /// Incremental fill for one database, calling IncrementConstruct on 11 table classes in an
        /// order close to the full fill, with no status updates. CashierBI, DeliveryClassPriceBI,
        /// DeliverySpecPriceBI, ItemClsBI, OperGrantBI, SpecPriceBI, SupInfoBI and SystemBI are not
        /// called here. ItemSup is filled regardless of product code, unlike in ToWholeFillData.
        /// </summary>
        public void ToIncrementconstructFillData(DBPathModel item)
        {      
            BranchBI.Create().IncrementConstruct(item.CustId, item.DBPath);
            CustomerBI.Create().IncrementConstruct(item.CustId, item.DBPath);
            CustPriceBI.Create().IncrementConstruct(item.CustId, item.DBPath);
            DeliveryPriceBI.Create().IncrementConstruct(item.CustId, item.DBPath);
            ItemInfoBI.Create().IncrementConstruct(item.CustId, item.DBPath);
            ItemBarcodeBI.Create().IncrementConstruct(item.CustId, item.DBPath);
            // Of the incremental steps, only this one, the ItemSMPrice step and the operator step
            // receive BranchNo.
            ItemBranchPriceBI.Create().IncrementConstruct(item.CustId, item.DBPath, item.BranchNo);
            ItemSMPriceBI.Create().IncrementConstruct(item.CustId, item.DBPath, item.BranchNo);
            ItemSupBI.Create().IncrementConstruct(item.CustId, item.DBPath);
            ItemUnitBI.Create().IncrementConstruct(item.CustId, item.DBPath);
            OperatorBI.Create().IncrementConstruct(item.CustId, item.DBPath, item.BranchNo);
        }
    }
}

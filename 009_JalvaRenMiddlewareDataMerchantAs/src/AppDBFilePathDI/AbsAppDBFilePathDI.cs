using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.RespDTO;

namespace JalvaRen.Middleware.Data.MerchantAssistant.AppDBFilePathDI
{
    /// <summary>
    /// Where the mobile SQLite database of each customer and branch lives:
    /// {base directory}\AppDBFile\{CustId}\{BranchNo}\merchantassistant.db, and its zipped copy
    /// (merchantassistant.db.zip, the name the upload stores it under) beside it.
    /// </summary>
    public class AbsAppDBFilePathDI
    {
        public const string DBFileName = "merchantassistant.db";

        public static AbsAppDBFilePathDI Create()
        {
            return new AbsAppDBFilePathDI();
        }

        /// <summary>
        /// Folder holding one sub-folder per customer.
        /// </summary>
        public virtual string RootPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppDBFile"); }
        }

        /// <summary>
        /// Database path for the request's customer and branch; the folder is created when
        /// missing.
        /// </summary>
        public DBPathModel GetDBPath1(ConStructAppDBParm req)
        {
            string dir = Path.Combine(RootPath, req.CustId ?? "", req.BranchNo ?? "");
            Directory.CreateDirectory(dir);
            return new DBPathModel() { CustId = req.CustId, BranchNo = req.BranchNo, DBPath = Path.Combine(dir, DBFileName) };
        }

        /// <summary>
        /// Every database that has been built, one per customer and branch folder.
        /// </summary>
        public List<DBPathModel> GetDBPath()
        {
            var list = new List<DBPathModel>();
            if (!Directory.Exists(RootPath))
            {
                return list;
            }
            foreach (var custDir in Directory.GetDirectories(RootPath))
            {
                foreach (var branchDir in Directory.GetDirectories(custDir))
                {
                    string file = Path.Combine(branchDir, DBFileName);
                    if (File.Exists(file))
                    {
                        list.Add(new DBPathModel() { CustId = Path.GetFileName(custDir), BranchNo = Path.GetFileName(branchDir), DBPath = file });
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Zips the request's database and returns the zip file's path.
        /// </summary>
        public DBPathModel GetZipedDBPath1(ConStructAppDBParm req)
        {
            return Zip(GetDBPath1(req));
        }

        /// <summary>
        /// Zips every built database and returns the zip files' paths.
        /// </summary>
        public List<DBPathModel> GetZipedDBPath()
        {
            return GetDBPath().Select(Zip).ToList();
        }

        private static DBPathModel Zip(DBPathModel db)
        {
            string zipFile = db.DBPath + ".zip";
            ZipUtil.ZipFile(db.DBPath, zipFile);
            return new DBPathModel() { CustId = db.CustId, BranchNo = db.BranchNo, DBPath = zipFile };
        }
    }
}

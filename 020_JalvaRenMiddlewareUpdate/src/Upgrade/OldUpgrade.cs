/*
 * Moves an install from its earlier updater layout to the current one. ProcessOldUpgrade stops the
 * running updater and merges the NewAutoUpdateDir folder into the AutoUpdateDir folder. Only while
 * the old updater executable still sits in the base directory, it then copies the zip library
 * across, deletes the old updater files and temp folder, and rebuilds the desktop and programs
 * shortcuts. Because that deletion removes the executable, later runs stop after the folder merge.
 * An exception thrown by a step ends the sequence and is logged.
 */
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.Configuration;
using System.IO;

namespace JalvaRen.Middleware.Update.Upgrade
{
    /// <summary>
    /// 用于卸载老的版本的升级
    /// </summary>
    public class OldUpgrade
    {
        /// <summary>
        /// AutoUpdateDir defaults to the upgrade subfolder; NewAutoUpdateDir defaults to empty,
        /// which makes the path the base directory itself.
        /// </summary>
        private static string oldAutoUpdateDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["AutoUpdateDir"] ?? "upgrade");
        private static string newAutoUpdateDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["NewAutoUpdateDir"] ?? "");

        private string autoFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalvaRen.AutoUpdateApp.exe");
        private string mainFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalvaRen.Middleware.exe");

        /// <summary>
        /// Instances come only from Create.
        /// </summary>
        private OldUpgrade() { }
        public static OldUpgrade Create()
        {
            return new OldUpgrade();
        }

        /// <summary>
        /// 处理老的升级方式
        /// </summary>
        public void ProcessOldUpgrade()
        {
            try
            {
                //关闭升级进程
                KillAutoUpgradeProcess();
                //处理升级Dll文件保存位置
                UpdatOldAutoUpdateDir();
                // The old updater executable marks a not-yet-migrated install; without it the
                // remaining steps are skipped.
                if (!File.Exists(autoFile))
                {
                    return;
                }
                // Needs the AutoUpdateDir folder to exist, which the merge above creates when a
                // NewAutoUpdateDir folder was found; otherwise the copy fails and is only logged.
                UpdateZipdll();
                // The updater was killed first, since Windows will not delete an executable that
                // is still running.
                DeleteAutoUpgradeFiles();
                DeleteShortcut();
                CreateShortcut();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "OldUpgrade ProcessOldUpgrade", ex.Message + ex.StackTrace);
            }
        }

        public void UpdatOldAutoUpdateDir()
        {
            try
            {
                DirectoryInfo newAutoUpdate = new DirectoryInfo(newAutoUpdateDir);
                DirectoryInfo oldAutoUpdate = new DirectoryInfo(oldAutoUpdateDir);
                var baseDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).FullName.TrimEnd(Path.DirectorySeparatorChar);
                // The comparison stops the merge when NewAutoUpdateDir resolves to the base
                // directory. For example, with the setting absent both sides trim to C:\App, so
                // the whole application folder is neither copied nor deleted.
                if (newAutoUpdate.Exists && !string.Equals(newAutoUpdate.FullName.TrimEnd(Path.DirectorySeparatorChar), baseDir, StringComparison.OrdinalIgnoreCase))
                {
                    if (!oldAutoUpdate.Exists)
                    {
                        Directory.CreateDirectory(oldAutoUpdateDir);
                    }
                    // Files on the FileCopyHelper exclusion list are not carried over and vanish
                    // with the folder deleted next; the delete is skipped if the copy throws.
                    FileCopyHelper.CopyDirectory(newAutoUpdateDir, oldAutoUpdateDir);

                    Directory.Delete(newAutoUpdateDir, true);
                }
            }
            catch (Exception ex)
			{
				LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CommUpgrade", string.Format("CommUpgrade，StartUpdateAutoDll:{0}",ex.Message+ex.StackTrace));
			}
        }

        /// <summary>
        /// Copies the zip library from the base directory only when the AutoUpdateDir folder lacks
        /// it; an existing copy is left untouched.
        /// </summary>
        public void UpdateZipdll()
        {
            try
            {
                var newDllFile = Path.Combine(oldAutoUpdateDir, "ICSharpCode.SharpZipLib.dll");
                FileInfo file1 = new FileInfo(newDllFile);
                if (file1.Exists)
                {
                    return;
                }

                FileInfo file = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ICSharpCode.SharpZipLib.dll"));
                if (file.Exists)
                {
                    file.CopyTo(newDllFile, true);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CommUpgrade", string.Format("CommUpgrade，StartUpdateAutoDll ICSharpCode.SharpZipLib.dll:{0}", ex.Message + ex.StackTrace));
            }
        }

        /// <summary>
        /// Rethrows after logging so a failed kill ends ProcessOldUpgrade before any file is
        /// touched.
        /// </summary>
        public void KillAutoUpgradeProcess()
        {
            try
            {
                ProcessHelper.KillProcess(autoFile, "JalvaRen.AutoUpdateApp");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "OldUpgrade UpdateKillAutoProcess", ex.Message + ex.StackTrace);
                throw ex;
            }
        }
        public void DeleteAutoUpgradeFiles()
        {
            var delList = new System.Collections.Generic.List<string>();
            delList.Add("JalvaRen.AutoUpdate.Imp.dll");
            delList.Add("JalvaRen.AutoUpdateApp.exe");
            delList.Add("JalvaRen.AutoUpdateApp.exe.config");
            delList.Add("UpdateTemp.rar");

            // A file that cannot be deleted is logged and the rest are still tried.
            foreach (var delItem in delList)
            {
                var curPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, delItem);
                try
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "DeleteAutoUpgradeFiles file:", curPath);
                    if (new FileInfo(curPath).Exists)
                    {
                        File.Delete(curPath);
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "OldUpgrade DeleteAutoProcess", ex.Message + ex.StackTrace);
                }
            }

            var curTempPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "temp");
            if (new DirectoryInfo(curTempPath).Exists)
            {
                // Unlike the files above, a failure here is not caught locally and ends
                // ProcessOldUpgrade before the shortcuts are rebuilt.
                Directory.Delete(curTempPath, true);
            }
        }

        /// <summary>
        /// 重新CreateDesktopShortcut
        /// </summary>
        public void CreateShortcut()
        {
            try
            {
               
                // The working directory is the process's current directory, which need not be the
                // base directory the target lives in.
                ShortcutHelper.CreateDesktopShortcut(mainFile, "示例.云商助手", workingDirectory: System.Environment.CurrentDirectory);
                var resource = System.IO.Path.Combine(@"示例科技股份有限公司", @"示例.云商助手");

                // The programs shortcut is deleted and recreated under the two nested folder names
                // built above.
                ShortcutHelper.DelProgramsShortcut(resource);
                ShortcutHelper.CreateProgramsShortcut(mainFile, "示例.云商助手", resource);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "OldUpgrade CreateDesktopShortcut", ex.Message + ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// 重新DeleteDesktopShortcut
        /// </summary>
        public void DeleteShortcut()
        {
            // Runs before CreateShortcut in ProcessOldUpgrade, so the desktop shortcut of that
            // name is removed before being recreated.
            try
            {
                ShortcutHelper.DelDesktopShortcut("示例.云商助手");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "OldUpgrade DeleteDesktopShortcut", ex.Message + ex.StackTrace);
                throw ex;
            }
        }
    }
}

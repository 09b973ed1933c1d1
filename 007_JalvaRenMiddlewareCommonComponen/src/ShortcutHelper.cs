/*
 * Creates and deletes .lnk files on the desktop and under the Start menu Programs folder. Both
 * create methods resolve a folder and go through CreateShortcut, which drives the WScript.Shell
 * COM object late-bound through dynamic. Deleting needs no COM and works directly on files and
 * folders.
 */
using System;
using System.IO;

namespace JalvaRen.Middleware.Common.Component
{
    /// <summary>
    /// 桌面与开始菜单快捷方式(.lnk，经WScript.Shell创建；没有该组件的系统上不做事)
    /// </summary>
    public static class ShortcutHelper
    {
        /// <summary>
        /// 在桌面创建名为name的快捷方式
        /// </summary>
        public static void CreateDesktopShortcut(string targetPath, string name, string description = null, string iconLocation = null, string workingDirectory = null)
        {
            CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), targetPath, name, description, iconLocation, workingDirectory);
        }

        /// <summary>
        /// 在开始菜单“程序”下的子目录folder中创建快捷方式
        /// </summary>
        public static void CreateProgramsShortcut(string targetPath, string name, string folder, string description = null, string iconLocation = null)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), folder);
            // The working directory is always the target's own folder here, so callers of this
            // method cannot choose it.
            CreateShortcut(dir, targetPath, name, description, iconLocation, Path.GetDirectoryName(targetPath));
        }

        public static void DelDesktopShortcut(string name)
        {
            // Pass the same name used when creating the shortcut, without the .lnk extension.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), name + ".lnk");
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// 删除开始菜单“程序”下的子目录folder
        /// </summary>
        public static void DelProgramsShortcut(string folder)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), folder);
            if (Directory.Exists(dir))
            {
                // The recursive delete removes everything inside folder, including any shortcuts
                // and subfolders not created through this class.
                Directory.Delete(dir, true);
            }
        }

        private static void CreateShortcut(string dir, string targetPath, string name, string description, string iconLocation, string workingDirectory)
        {
            Type shellType = Type.GetTypeFromProgID("WScript.Shell");
            // Returns quietly when the shell component is absent or the folder resolved to an
            // empty path.
            if (shellType == null || string.IsNullOrEmpty(dir))
            {
                return;
            }
            Directory.CreateDirectory(dir);
            dynamic shell = Activator.CreateInstance(shellType);
            dynamic shortcut = shell.CreateShortcut(Path.Combine(dir, name + ".lnk"));
            shortcut.TargetPath = targetPath;
            // With no working directory the target's folder is used, and a missing description
            // defaults to the shortcut name.
            shortcut.WorkingDirectory = workingDirectory ?? Path.GetDirectoryName(targetPath);
            shortcut.Description = description ?? name;
            if (!string.IsNullOrEmpty(iconLocation))
            {
                shortcut.IconLocation = iconLocation;
            }
            // Nothing is written to disk until Save runs.
            shortcut.Save();
        }
    }
}

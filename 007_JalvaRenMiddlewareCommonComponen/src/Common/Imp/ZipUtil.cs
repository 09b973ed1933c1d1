/*
 * Wraps System.IO.Compression for three operations: zipping a directory tree or a single file, and
 * extracting an archive into a directory. It also GZip-compresses a byte array in memory. Both
 * zip-creating methods delete any existing target first, because CreateFromDirectory and Create
 * mode both fail when the file already exists.
 */
using System.IO;
using System.IO.Compression;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 压缩与解压
    /// </summary>
    public class ZipUtil
    {
        /// <summary>
        /// 把目录dir(含子目录)压缩为zipFile，已有的zipFile被覆盖
        /// </summary>
        public static void CreateZipFile(string dir, string zipFile)
        {
            if (File.Exists(zipFile))
            {
                File.Delete(zipFile);
            }
            // Passing false leaves out the base directory name, so entries are stored relative to
            // dir.
            System.IO.Compression.ZipFile.CreateFromDirectory(dir, zipFile, CompressionLevel.Optimal, false);
        }

        /// <summary>
        /// 把单个文件file压缩为zipFile
        /// </summary>
        public static void ZipFile(string file, string zipFile)
        {
            if (File.Exists(zipFile))
            {
                File.Delete(zipFile);
            }
            using (ZipArchive archive = System.IO.Compression.ZipFile.Open(zipFile, ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(file, Path.GetFileName(file), CompressionLevel.Optimal);
            }
        }

        /// <summary>
        /// 把zipFile解压到目录dir，同名文件被覆盖
        /// </summary>
        public static void UnZipFile(string zipFile, string dir)
        {
            Directory.CreateDirectory(dir);
            using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(zipFile))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.Combine(dir, entry.FullName);
                    // An entry with an empty Name is a directory entry, because its FullName ends
                    // in a slash, so only the folder is created.
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    // Parent folders are created first because ExtractToFile does not create them.
                    // Passing true overwrites existing files.
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
        }

        /// <summary>
        /// GZip压缩
        /// </summary>
        public static byte[] CompressGZip(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // leaveOpen is true so ms survives disposing the GZip stream. That disposal writes
                // the final compressed block before ToArray reads the bytes.
                using (GZipStream gzip = new GZipStream(ms, CompressionMode.Compress, true))
                {
                    gzip.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }
    }
}

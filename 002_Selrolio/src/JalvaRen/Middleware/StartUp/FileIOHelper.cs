/*
 * Converts objects to and from XML streams and reads a whole stream into a byte array in chunks.
 * XmlSerialize returns a rewound MemoryStream that ReadStreamBytes can copy out and close.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace JalvaRen.Middleware.StartUp {
    /// <summary>
    /// 文件IO帮助类
    /// </summary>
    public class FileIOHelper {
        /// <summary>
        /// 读取文件流中的数据
        /// </summary>
        /// <param name="stream">文件流</param>
        /// <param name="isCloseStream">读取完成时是否关闭文件流</param>
        /// <returns>文件字节数组</returns>
        public static byte[] ReadStreamBytes(Stream stream, bool isCloseStream = false) {
            // This return comes before the try block, so the stream is not closed even when
            // isCloseStream is true.
            if (stream == null || !stream.CanRead || stream.Length == 0) {
                return null;
            }
            try {
                Byte[] bytes = new Byte[stream.Length];
                int bytesLen = (int)stream.Length;
                var limitLength = 1024 * 1024;
                var readIndex = 0; Int32 readCount = 0;
                // Reading starts at the current Position, at most 1 MiB per call or the remainder
                // when less is left; for 2,621,440 bytes the reads are 1,048,576, 1,048,576 and
                // 524,288, then a zero-length read returns 0.
                while (0 < (readCount = stream.Read(bytes, readIndex, readIndex > (bytesLen - limitLength) ? (bytesLen - readIndex) : limitLength))) {
                    readIndex += readCount;
                }
                return bytes;
            } catch (Exception ex) {
                // A read error is written to the console and reported as null.
                Console.WriteLine(ex.Message + "\t" + ex.StackTrace);
                return null;
            } finally {
                if (isCloseStream) {
                    CloseStream(stream);
                }
            }
        }

        /// <summary>
        /// 关闭文件流
        /// </summary>
        /// <param name="fileInfo"></param>
        public static void CloseStream(Stream fileInfo) {
            try {
                if (fileInfo != null) {
                    fileInfo.Dispose();
                }
            } catch (Exception ex) {
                Console.WriteLine(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 解析XML文件流
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static T XmlDeserializer<T>(Stream ms) where T : class {
            //1.一定要设置反序列化位置
            if (ms.Length > 0) {
                // Rewinds so a stream just written can be read from its start.
                ms.Position = 0;
            }
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            return xmlSerializer.Deserialize(ms) as T;
        }

        /// <summary>
        /// XML序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Stream XmlSerialize<T>(T obj) {
            MemoryStream ms = new MemoryStream();
            XmlSerializer xmlSer = new XmlSerializer(typeof(T));
            xmlSer.Serialize(ms, obj);
            if (ms.Length > 0) {
                // Rewinds so the caller can read the XML at once; the caller must dispose it.
                ms.Position = 0;
            }
            return ms;
        }
    }
}

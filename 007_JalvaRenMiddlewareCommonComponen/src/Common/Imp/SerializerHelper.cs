/*
 * Serializes an object of type T to XML in a memory stream, and deserializes one back from a
 * stream.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// XML序列化
    /// </summary>
    public static class SerializerHelper
    {
        /// <summary>
        /// 把obj序列化为UTF-8 XML，返回位置在开头的内存流
        /// </summary>
        public static Stream XmlSerialize<T>(T obj)
        {
            MemoryStream ms = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // UTF8Encoding(false) omits the byte order mark; CloseOutput false keeps the memory
            // stream open after the writer is disposed.
            using (XmlWriter writer = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false }))
            {
                serializer.Serialize(writer, obj);
            }
            // Rewound so the caller reads from the start; the caller owns the stream and must
            // dispose it.
            ms.Position = 0;
            return ms;
        }

        /// <summary>
        /// 从stream的当前位置反序列化
        /// </summary>
        public static T XmlDeserializer<T>(this Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // Reading starts at the stream's current position, so a stream returned by
            // XmlSerialize can be passed in directly.
            return (T)serializer.Deserialize(stream);
        }
    }
}

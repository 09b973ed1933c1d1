/*
 * Checks three config helpers against real files. ConfigHelper reads and rewrites appSettings in a
 * temporary file, SerializerHelper round-trips a small class through XML, and ServiceHostXmlHelper
 * creates and runs the hosts listed in Config/AppConfig.xml under the base folder. SettingFile is
 * the serialised type. StartedHost and DisabledHost count their calls in static fields, so the
 * third test can see what happened to instances the helper built itself from type names. Temporary
 * files are removed in finally blocks.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Interface;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part007
{
    public class ConfigFileTests
    {
        public class SettingFile
        {
            public string Code { get; set; }
            public int Port { get; set; }
        }

        public class StartedHost : IServiceHost
        {
            /// <summary>
            /// Static because ServiceHostXmlHelper creates its own instance from the
            /// assembly-qualified name; nothing here resets these counts.
            /// </summary>
            public static int Started;
            public static int Stopped;
            public void Start() { Started++; }
            public void Stop() { Stopped++; }
        }

        public class DisabledHost : IServiceHost
        {
            public static int Created;
            /// <summary>
            /// Counting construction lets the test show that a host marked IsStart false is never
            /// even created.
            /// </summary>
            public DisabledHost() { Created++; }
            public void Start() { }
            public void Stop() { }
        }

        [Fact]
        public void ConfigHelper_ReadsAppSettings_AndUpdateNodeSavesTheFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "t007_app_" + Guid.NewGuid().ToString("N") + ".cfg");
            // Entries use Name and Value attributes. Port starts at 9999, so the rewrite to 8888
            // is visible in both checks.
            File.WriteAllText(path, "<configuration><appSettings><add Name=\"ProcessXQOrderJob\" Value=\"7200000\" /><add Name=\"Port\" Value=\"9999\" /></appSettings></configuration>");
            try
            {
                // GetInstance keeps the first instance; start from a fresh one for this file.
                typeof(ConfigHelper).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                // With the singleton cleared just above, this call reads this temporary path
                // rather than a file an earlier caller loaded.
                ConfigHelper helper = ConfigHelper.GetInstance(path);

                Assert.Equal("7200000", helper.AppLists["ProcessXQOrderJob"].Value);
                // UpdateNode changes both the in-memory AppLists entry and the file, as the next
                // assertions show by reading each one.
                helper.UpdateNode("Port", "8888");

                Assert.Equal("8888", helper.AppLists["Port"].Value);
                var doc = new XmlDocument();
                doc.Load(path);
                Assert.Equal("8888", doc.SelectSingleNode("//appSettings/add[@Name='Port']/@Value").Value);
            }
            finally
            {
                // Clearing again stops later callers from receiving the instance bound to this
                // file, which is about to be deleted.
                typeof(ConfigHelper).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                File.Delete(path);
            }
        }

        [Fact]
        public void SerializerHelper_WritesXmlThatReadsBackFromTheFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "t007_set_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // XmlSerialize returns a stream; its bytes are written to a file so the
                // deserialiser and XmlDocument both read from disk.
                byte[] bytes = StreamIOHelper.ReadStreamBytes(SerializerHelper.XmlSerialize(new SettingFile { Code = "15", Port = 9999 }), true);
                File.WriteAllBytes(path, bytes);

                SettingFile read;
                using (FileStream fs = File.Open(path, FileMode.Open))
                {
                    read = SerializerHelper.XmlDeserializer<SettingFile>(fs);
                }
                var doc = new XmlDocument();
                doc.Load(path);

                Assert.Equal("15", read.Code);
                Assert.Equal(9999, read.Port);
                // XmlSerializer names the root element after the class, so the path
                // SettingFile/Code finds the serialised value.
                Assert.Equal("15", XmlAnalysisHelper.GetNodeListText(doc, "SettingFile/Code")[0]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ServiceHostXmlHelper_StartsAndStopsOnlyTheEnabledHostsOfConfigAppConfigXml()
        {
            // ServiceHostXmlHelper takes no path, so the file is written where it reads one:
            // Config/AppConfig.xml under the base directory.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            string path = Path.Combine(dir, "AppConfig.xml");
            Directory.CreateDirectory(dir);
            // Each Value holds an assembly-qualified type name for the helper to load. Host a is
            // enabled and host b is not.
            File.WriteAllText(path, string.Format(
                "<Root><ServiceHosts><ServiceHost Name=\"a\" Value=\"{0}\" IsStart=\"true\" /><ServiceHost Name=\"b\" Value=\"{1}\" IsStart=\"false\" /></ServiceHosts></Root>",
                typeof(StartedHost).AssemblyQualifiedName, typeof(DisabledHost).AssemblyQualifiedName));
            try
            {
                var helper = new ServiceHostXmlHelper();
                helper.Start();
                helper.Stop();

                Assert.Equal(1, StartedHost.Started);
                Assert.Equal(1, StartedHost.Stopped);
                Assert.Equal(0, DisabledHost.Created);
            }
            finally
            {
                // Only the file is deleted; the Config folder is left in place.
                File.Delete(path);
            }
        }
    }
}

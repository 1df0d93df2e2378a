/*
 * Runs the config task end to end through Program.Run: WriteBuild puts an app.config with keys
 * a=1, b=2 and c=3 and a build.xml whose config element holds add and remove children into a fresh
 * temporary folder, and each test reads the file back. Since Run moves the current directory to
 * that folder, file="app.config" resolves to the file just written.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Brarito.Nant.Example;
using Xunit;

namespace Brarito.Nant.Tasks.Tests
{
    public class ConfigTests
    {
        private static string WriteBuild(string folder, string children)
        {
            File.WriteAllText(Path.Combine(folder, "app.config"),
                "<configuration><appSettings><add key=\"a\" value=\"1\"/><add key=\"b\" value=\"2\"/>"
                + "<add key=\"c\" value=\"3\"/></appSettings></configuration>");
            string build = Path.Combine(folder, "build.xml");
            File.WriteAllText(build, "<project><target name=\"t\"><config file=\"app.config\">" + children
                + "</config></target></project>");
            return build;
        }

        [Fact]
        public void ConfigTaskAddsUpdatesPreservesAndRemovesKeys()
        {
            string folder = Directory.CreateTempSubdirectory("config").FullName;
            // Traced: a becomes 10, b keeps 2 because of preserve, new is appended after the
            // existing keys, both is added then removed, c is removed and removing absent raises
            // nothing, leaving a=10, b=2, new=n in that order.
            Program.Run(WriteBuild(folder,
                "<add key-name=\"new\" key-value=\"n\"/><add key-name=\"a\" key-value=\"10\"/>"
                + "<add key-name=\"b\" key-value=\"20\" preserve=\"true\"/><add key-name=\"both\" key-value=\"x\"/>"
                + "<remove key-name=\"c\"/><remove key-name=\"absent\"/><remove key-name=\"both\"/>"));

            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(folder, "app.config"));
            string[] entries = doc.SelectNodes("/configuration/appSettings/add").Cast<XmlElement>()
                .Select(e => e.GetAttribute("key") + "=" + e.GetAttribute("value")).ToArray();
            Assert.Equal(new[] { "a=10", "b=2", "new=n" }, entries);
        }

        [Fact]
        public void AddingToAFileWithoutAppSettingsCreatesTheSection()
        {
            string folder = Directory.CreateTempSubdirectory("config").FullName;
            string build = WriteBuild(folder, "<add key-name=\"new\" key-value=\"n\"/>");
            // This overwrites the app.config that WriteBuild wrote, so the task meets a file with
            // no appSettings element.
            File.WriteAllText(Path.Combine(folder, "app.config"), "<configuration><startup/></configuration>");
            Program.Run(build);

            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(folder, "app.config"));
            Assert.Equal("n", doc.SelectSingleNode("/configuration/appSettings/add[@key='new']/@value").Value);
        }

        [Fact]
        public void MissingRequiredAttributeStopsTheBuild()
        {
            string folder = Directory.CreateTempSubdirectory("config").FullName;
            string build = WriteBuild(folder, "<add key-value=\"n\"/>");

            // Fill throws before the task runs, and the message names the task and quotes the
            // missing attribute.
            Exception ex = Assert.Throws<InvalidOperationException>(() => Program.Run(build));
            Assert.Contains("config", ex.Message);
            Assert.Contains("'key-name'", ex.Message);
        }
    }
}

/*
 * Tests the RemotingEndpoint task on a remoting config with three wellknown entries whose type
 * names carry no strong name, a full one, and one without a token. Execute sets the task's
 * properties directly and calls Execute, so Program's attribute filling and required checks are
 * skipped, and Entries reads every wellknown element back as mode|type|objectUri.
 */
using System.IO;
using System.Linq;
using System.Xml;
using NAnt.Core;
using Xunit;

namespace Brarito.Nant.Tasks.Tests
{
    public class RemotingEndpointTests
    {
        private static string WriteRemotingConfig()
        {
            string file = Path.Combine(Directory.CreateTempSubdirectory("remoting").FullName, "Remoting.config");
            File.WriteAllText(file, "<configuration><system.runtime.remoting><application>"
                + "<service><wellknown mode=\"Singleton\" type=\"NS.One, AsmOne\" objectUri=\"one.rem\"/></service>"
                + "<service><wellknown type=\"NS.Two, AsmTwo, Version=1.0.0.0, Culture=neutral, PublicKeyToken=0123456789abcdef\""
                + " objectUri=\"two.rem\"/></service>"
                + "<service><wellknown type=\"NS.Three, AsmThree, Version=1.0.0.0, Culture=neutral\" objectUri=\"three.rem\"/></service>"
                + "</application></system.runtime.remoting></configuration>");
            return file;
        }

        private static void Execute(string file, string publicKeyToken)
        {
            RemotingEndpoint task = new RemotingEndpoint();
            task.File = file;
            task.Version = "2.1.0.0";
            task.PublicKeyToken = publicKeyToken;
            // Project is set before Execute, as Program.Run does for every task.
            task.Project = new Project();
            task.Execute();
        }

        private static string[] Entries(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc.SelectNodes("//wellknown").Cast<XmlElement>()
                .Select(e => e.GetAttribute("mode") + "|" + e.GetAttribute("type") + "|" + e.GetAttribute("objectUri"))
                .ToArray();
        }

        [Fact]
        public void AddEndpointRewritesEachTypeWithTheDefaultToken()
        {
            string file = WriteRemotingConfig();
            Execute(file, null);

            Assert.Equal(new[]
            {
                "Singleton|NS.One, AsmOne, Version=2.1.0.0, Culture=neutral, PublicKeyToken=a85d6bf8ca5f760d|one.rem",
                "|NS.Two, AsmTwo, Version=2.1.0.0, Culture=neutral, PublicKeyToken=a85d6bf8ca5f760d|two.rem",
                "|NS.Three, AsmThree, Version=2.1.0.0, Culture=neutral, PublicKeyToken=a85d6bf8ca5f760d|three.rem"
            }, Entries(file));

            // A second run over the rewritten file must leave its text unchanged.
            string once = File.ReadAllText(file);
            Execute(file, null);
            Assert.Equal(once, File.ReadAllText(file));
        }

        [Fact]
        public void AddEndpointUsesAGivenToken()
        {
            string file = WriteRemotingConfig();
            // A given token replaces the default on all three entries.
            Execute(file, "fedcba9876543210");

            Assert.All(Entries(file), entry => Assert.Contains("Version=2.1.0.0, Culture=neutral, PublicKeyToken=fedcba9876543210|", entry));
        }

        [Fact]
        public void ServiceTypePrintsAStrongNameAsItWasGiven()
        {
            string name = "NS.Class, Asm, Version=1.0.0.0, Culture=en-GB, PublicKeyToken=abc";
            // ServiceType's ToString returns the string it was built from, culture and short token
            // included.
            Assert.Equal(name, new ServiceType(name).ToString());
        }
    }
}

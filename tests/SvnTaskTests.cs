/*
 * Runs the svn tasks against a real repository that svnadmin creates in a temporary folder, so svn
 * and svnadmin must be on the PATH. xUnit makes one SvnRepository for the class, passes it to both
 * tests and disposes it afterwards, deleting the folder. The main test is one sequence in which
 * each step leans on those before it. Parallel runs are off because the second test swaps the
 * process-wide Console.Out, where Task.Log writes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NAnt.Core;
using Xunit;

// The svn tests read the console, where tasks log.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brarito.Nant.Tasks.Tests
{
    /// <summary>
    /// A repository made with svnadmin in a temporary folder, reached by a file:// URL.
    /// </summary>
    public class SvnRepository : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the folder exists when svnadmin
        /// runs in it.
        /// </summary>
        public readonly string Folder = Directory.CreateTempSubdirectory("svn").FullName;
        public readonly string Url;

        public SvnRepository()
        {
            Run("svnadmin", Folder, "create", "repo");
            Url = "file://" + Path.Combine(Folder, "repo");
        }

        /// <summary>
        /// Only standard output is captured, and it is read to the end before WaitForExit so a full
        /// pipe cannot block the child; any non-zero exit fails the test.
        /// </summary>
        public static string Run(string program, string folder, params string[] args)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(program, args);
            startInfo.WorkingDirectory = folder;
            startInfo.RedirectStandardOutput = true;
            using (Process process = Process.Start(startInfo))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }

    public class SvnTaskTests : IClassFixture<SvnRepository>
    {
        private readonly SvnRepository _repository;

        public SvnTaskTests(SvnRepository repository)
        {
            _repository = repository;
        }

        private static void Execute(Task task)
        {
            task.Project = new Project();
            task.Execute();
        }

        private string[] Svn(string folder, params string[] args)
        {
            // Empty lines are dropped and the rest sorted, so assertions do not depend on the
            // order svn prints in.
            return SvnRepository.Run("svn", folder, args).Split('\n').Where(line => line != "").OrderBy(line => line).ToArray();
        }

        [Fact]
        public void SvnTasksWorkOnARepository()
        {
            string root = _repository.Folder, url = _repository.Url;
            foreach (string dir in new[] { "trunk", "tags", "tags/1.0" })
            {
                // The loop makes tags before tags/1.0, so each parent exists before its child.
                Execute(new SvnMakeDirectory { RemoteDirectory = url + "/" + dir, Comments = "make " + dir });
            }
            Assert.Equal(new[] { "tags/", "trunk/" }, Svn(root, "ls", url));
            Assert.Equal(new[] { "1.0/" }, Svn(root, "ls", url + "/tags"));

            string wc = Path.Combine(root, "wc");
            Execute(new SvnCheckout { RemoteDirectory = url + "/trunk", WorkingDirectory = wc });
            Assert.Equal(new[] { url + "/trunk" }, Svn(wc, "info", "--show-item", "url"));

            foreach (string name in new[] { "a.txt", "b.txt", "c.txt" })
            {
                File.WriteAllText(Path.Combine(wc, name), name + " v1");
            }
            string targets = Path.Combine(root, "targets.txt");
            File.WriteAllText(targets, "b.txt\nc.txt\n");
            // a.txt comes from FilesToAdd and b.txt and c.txt from the targets file; status shows
            // all three as scheduled adds.
            Execute(new SvnAdd { WorkingDirectory = wc, FilesToAdd = "a.txt", TargetsFile = targets });
            Assert.Equal(new[] { "A       a.txt", "A       b.txt", "A       c.txt" }, Svn(wc, "status"));

            Execute(new SvnCommit { Directory = wc, Comments = "first files" });
            Assert.Equal(new[] { "b.txt v1" }, Svn(root, "cat", url + "/trunk/b.txt"));
            // Assert.Contains on the array needs one line to equal the message exactly.
            Assert.Contains("first files", Svn(root, "log", "-l", "1", url));

            Execute(new SvnTag { RepositoryUrl = url + "/trunk", TagsUrl = url + "/tags", TagVersion = "1.0", TagStage = "prod", Comments = "tag" });
            Assert.Equal(new[] { "a.txt v1" }, Svn(root, "cat", url + "/tags/1.0/prod/a.txt"));

            File.WriteAllText(Path.Combine(wc, "a.txt"), "a.txt v2");
            Svn(wc, "commit", "-m", "change");
            string fresh = Path.Combine(root, "fresh");
            Svn(root, "checkout", url + "/trunk", fresh);
            // The fresh checkout holds the a.txt v2 committed above; rolling back to
            // tags/1.0/prod, which the tag step copied from trunk, must bring back v1.
            Execute(new SvnRollback { WorkingDirectory = fresh, RepositoryUrl = url + "/trunk", TagsUrl = url + "/tags", TargetVersion = "1.0", TargetStage = "prod" });
            Assert.Equal("a.txt v1", File.ReadAllText(Path.Combine(fresh, "a.txt")));

            File.WriteAllText(targets, "b.txt\n");
            Execute(new SvnDelete { WorkingDirectory = wc, TargetsFile = targets });
            // After the commits only b.txt differs, so status shows just its deletion.
            Assert.Equal(new[] { "D       b.txt" }, Svn(wc, "status"));

            File.WriteAllText(Path.Combine(wc, "c.txt"), "local change");
            File.WriteAllText(targets, "c.txt\n");
            // c.txt is named in the file given as IgnoreList and returns to its committed content.
            Execute(new SvnRevert { WorkingDirectory = wc, IgnoreList = targets });
            Assert.Equal("c.txt v1", File.ReadAllText(Path.Combine(wc, "c.txt")));
        }

        [Fact]
        public void FailingSvnIsLoggedAtErrorLevelAndTheBuildGoesOn()
        {
            StringWriter log = new StringWriter();
            TextWriter console = Console.Out;
            // Console.Out is swapped for a StringWriter to catch the log, and the finally block
            // restores it even if Execute throws.
            Console.SetOut(log);
            try
            {
                Execute(new SvnCommit { Directory = _repository.Folder, Comments = "not a working copy" });
            }
            finally
            {
                Console.SetOut(console);
            }
            // The folder holds the repository but is no working copy; the test needs Execute to
            // return and a logged line with the Error level and the svn error code.
            Assert.Matches("Error: .*E155007", log.ToString());
        }
    }
}

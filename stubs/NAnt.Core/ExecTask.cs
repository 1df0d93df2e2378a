// Stand-in for NAnt: a plain replacement of NAnt.Core's exec task, with only what src/ calls. It
// runs the program for real.
using System;
using System.Diagnostics;
using System.IO;
using NAnt.Core.Types;

namespace NAnt.Core.Tasks
{
    public class ExecTask : Task
    {
        private string _fileName;
        private ArgumentCollection _arguments = new ArgumentCollection();
        private DirectoryInfo _workingDirectory;

        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        public ArgumentCollection Arguments
        {
            get
            {
                return _arguments;
            }
        }

        public DirectoryInfo WorkingDirectory
        {
            get
            {
                return _workingDirectory;
            }
            set
            {
                _workingDirectory = value;
            }
        }

        /// <summary>
        /// Each argument is one process argument, in the order added. What the program prints is
        /// logged; a non-zero exit code throws.
        /// </summary>
        protected override void ExecuteTask()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(_fileName);
            foreach (Argument argument in _arguments)
            {
                startInfo.ArgumentList.Add(argument.Value);
            }
            if (_workingDirectory != null)
            {
                startInfo.WorkingDirectory = _workingDirectory.FullName;
            }
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;

            using (Process process = Process.Start(startInfo))
            {
                System.Threading.Tasks.Task<string> readError = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                string error = readError.Result.TrimEnd();
                string printed = (output + error).TrimEnd();
                if (printed.Length > 0)
                {
                    Log(Level.Info, printed);
                }
                if (process.ExitCode != 0)
                {
                    // Every non-zero exit throws InvalidOperationException here, while NAnt's exec
                    // task throws a BuildException, which NAnt's Task.Execute only logs when
                    // failonerror is false.
                    throw new InvalidOperationException(string.Format("{0} exited with code {1}: {2}",
                        _fileName, process.ExitCode, error));
                }
            }
        }
    }
}

/*
 * Wraps NAnt's ExecTask, preset to run svn, so the svn tasks only add arguments, set a directory
 * and a project, and then call Execute.
 */
using NAnt.Core;
using NAnt.Core.Types;
using NAnt.Core.Tasks;

namespace Brarito.Nant.Tasks
{
	public class SvnExecTask
	{
		
		public const string SVN_EXECUTABLE = "svn";
		private ExecTask _task;

		public SvnExecTask()
		{
			_task = new ExecTask();
			_task.FileName = SVN_EXECUTABLE;
		}

		public virtual string FileName
		{
			get 
			{
				return _task.FileName;
			}
			set
			{
				this._task.FileName = value;
			}
		}

		public virtual ArgumentCollection Arguments
		{
			get
			{
				return _task.Arguments;
			}
		}

		public virtual Project Project
		{
			get
			{
				return _task.Project;
			}
			set
			{
				_task.Project = value;
			}
		}

		public virtual void Execute()
		{
			_task.Execute();
		}

		
		public string WorkingDirectory
		{
			get
			{
				return _task.WorkingDirectory.FullName;
			}
			set
			{
				// Stores a DirectoryInfo for the given path, and the getter returns its full path,
				// so a relative value comes back absolute.
				_task.WorkingDirectory = new System.IO.DirectoryInfo(value);
			}
		}

		public void AddArgument(string argValue)
		{
			this.Arguments.Add(new NAnt.Core.Types.Argument(argValue));
		}
	}
}

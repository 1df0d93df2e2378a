using System;
using NAnt.Core;
using NAnt.Core.Tasks;
using NAnt.Core.Attributes;

namespace Brarito.Nant.Tasks
{
	[TaskName("svn.delete")]
	public class SvnDelete : Task
	{
		protected SvnExecTask _task;
		private string _workingDirectory;
		private string _targetsFile;

		public SvnDelete() : this(new SvnExecTask()) { }

		public SvnDelete(SvnExecTask execTask)
		{
			this._task = execTask;
		}

		[TaskAttribute("working-dir",Required=true)]
		public string WorkingDirectory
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

		[TaskAttribute("targets-file", Required=true)]
		public string TargetsFile
		{
			get
			{
				return _targetsFile;
			}
			set
			{
				_targetsFile = value;
			}
		}

		protected override void ExecuteTask()
		{
			try
			{
 			    _task.AddArgument("delete");
				_task.AddArgument("--targets");
				_task.AddArgument(TargetsFile);
				// A relative targets-file path, and the paths it lists, are taken relative to this
				// directory, because svn runs there.
				_task.WorkingDirectory = WorkingDirectory;
   			    _task.Project = this.Project;
				_task.Execute();
			}
			catch(Exception ex)
			{
				this.Log(Level.Error, ex.ToString());
			}
		}




	}
}

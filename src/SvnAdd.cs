/*
 * Runs svn add in a given working directory through an SvnExecTask whose arguments accumulate in
 * the order they are added. Any exception is logged at error level and not rethrown, so the build
 * continues.
 */
using System;
using NAnt.Core;
using NAnt.Core.Attributes;
using NAnt.Core.Tasks;

namespace Brarito.Nant.Tasks
{
	[TaskName("svn.add")]
	public class SvnAdd : Task
	{
		protected SvnExecTask _task;
		private string _workingDirectory;
		private string _targetsFile;
		private string _filesToAdd;


        public SvnAdd() : this(new SvnExecTask()) { }

		public SvnAdd(SvnExecTask execTask)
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

		[TaskAttribute("targets-file",Required=false)]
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

		[TaskAttribute("files-to-add",Required=false)]
		public string FilesToAdd
		{
			get
			{
				return _filesToAdd;
			}
			set
			{
				_filesToAdd = value;
			}
		}

		protected override void ExecuteTask()
		{
			try
			{
			    _task.AddArgument("add");

				// Both options are optional. With neither set, the command is just svn add; with
				// both, the files come before --targets and its file, as in svn add a.txt
				// --targets list.txt.
				if(FilesToAdd != null)
				{
					_task.AddArgument(FilesToAdd);
				}

				if(TargetsFile != null)
				{
					_task.AddArgument("--targets");
					_task.AddArgument(TargetsFile);
				}
	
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

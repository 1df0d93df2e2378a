/*
 * Reverts local changes recursively by running svn revert -R --targets <ignore-list> in the given
 * working directory, so only the paths listed in the ignore-list file are reverted. Exceptions are
 * logged at error level and the build goes on.
 */
using System;
using NAnt.Core;
using NAnt.Core.Attributes;
using NAnt.Core.Tasks;

namespace Brarito.Nant.Tasks
{
	[TaskName("svn.revert")]
	public class SvnRevert : Task
	{
		protected SvnExecTask _task;
		private string _workingDirectory;
		private string _ignoreList;


		public SvnRevert() : this(new SvnExecTask()) { }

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

		[TaskAttribute("ignore-list",Required=true)]
		public string IgnoreList
		{
			get
			{
				return _ignoreList;
			}
			set
			{
				_ignoreList = value;
			}
		}

		public SvnRevert(SvnExecTask execTask)
		{
			_task = execTask;
		}

		protected override void ExecuteTask()
		{
			try
			{
			    _task.AddArgument("revert");
				_task.AddArgument("-R");
				_task.AddArgument("--targets");
				_task.AddArgument(IgnoreList);
				// A relative ignore-list path is taken relative to this directory, because svn
				// runs there.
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

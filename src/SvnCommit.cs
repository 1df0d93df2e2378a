/*
 * Commits a directory by running svn commit <dir> -m <comments>, with the comments string added as
 * a single argument after -m. A thrown exception is caught and written to the log at error level.
 */
using System;
using NAnt.Core;
using NAnt.Core.Tasks;
using NAnt.Core.Attributes;

namespace Brarito.Nant.Tasks
{
	[TaskName("svn.commit")]
	public class SvnCommit : Task
	{
		protected SvnExecTask _task;
		private string _directory;
		private string _comments;



		public SvnCommit() : this(new SvnExecTask() ) {}

		public SvnCommit(SvnExecTask execTask)
		{
			_task = execTask;
		}


		[TaskAttribute("dir", Required=true)]
		public string Directory
		{
			get
			{
				return _directory;
			}
			set
			{
				_directory = value;
			}
		}

		[TaskAttribute("comments", Required=true)]
		public string Comments
		{
			get
			{
				return _comments;
			}
			set
			{
				_comments = value;
			}
		}


		protected override void ExecuteTask()
		{
			try
			{
			    _task.AddArgument("commit");
				_task.AddArgument(Directory);
                _task.AddArgument("-m");
                _task.AddArgument(Comments);
                // The wrapped ExecTask is given this task's project before it runs.
                _task.Project = this.Project;
				_task.Execute();
			}
			catch(Exception ex)
			{
				this.Log(Level.Error, ex.ToString());
				//be quiet and just go on
			}
		}







	}
}

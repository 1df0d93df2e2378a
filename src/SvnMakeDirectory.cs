/*
 * Creates a directory in the repository by running svn mkdir <remote-dir> -m <comments>, with both
 * attributes required. ExecuteTask builds the command from the two properties, gives it this
 * task's project and runs it, and an exception from the run is logged at error level.
 */
using System;
using NAnt.Core;
using NAnt.Core.Tasks;
using NAnt.Core.Attributes;

namespace Brarito.Nant.Tasks
{
	[TaskName("svn.mkdir")]
	public class SvnMakeDirectory : Task
	{

		private string _remoteDirectory;
		private string _comments;
		protected SvnExecTask _task;

		public SvnMakeDirectory() : this(new SvnExecTask()) { }

		public SvnMakeDirectory(SvnExecTask execTask)
		{
			_task = execTask;
		}

		protected override void ExecuteTask()
		{
			try
			{
                 _task.AddArgument("mkdir");
				 // The remote path comes before -m, so the message is always the last argument.
				 _task.AddArgument(RemoteDirectory);		
                 _task.AddArgument("-m");
                 _task.AddArgument(Comments);

				 _task.Project = this.Project;
   		         _task.Execute();
			}
			catch(Exception ex)
			{
				this.Log(Level.Error, ex.ToString());
				//be quiet and just go on
			}
		}

		[TaskAttribute("remote-dir", Required=true)]
		public string RemoteDirectory
		{
			get
			{
				return _remoteDirectory;
			}
			set
			{
				_remoteDirectory = value;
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
	}
}

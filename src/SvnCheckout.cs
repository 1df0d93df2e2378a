/*
 * Runs svn checkout of a remote path into a local directory, passing both as positional arguments
 * after the subcommand rather than setting the wrapped task's working directory. The SvnExecTask
 * comes from the constructor, so a subclass of it can replace the real svn call.
 */
using System;
using NAnt.Core;
using NAnt.Core.Tasks;
using NAnt.Core.Attributes;


namespace Brarito.Nant.Tasks
{
	[TaskName("svn.checkout")]
	public class SvnCheckout : Task
	{
		protected SvnExecTask _task;
		private string _remoteDirectory;
		private string _workingDirectory;

		[TaskAttribute("remote-dir",Required=true)]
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




		public SvnCheckout() : this(new SvnExecTask()) { }

		public SvnCheckout(SvnExecTask execTask)
		{
			_task = execTask;
		}

		protected override void ExecuteTask()
		{
			try
			{
			    _task.AddArgument("checkout");

				_task.AddArgument(RemoteDirectory);		
				_task.AddArgument(WorkingDirectory);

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

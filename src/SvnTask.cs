/*
 * Base for tasks that run a prepared SvnExecTask: it copies the project over and executes. The
 * parameterless constructor leaves the SvnExecTask unset.
 */
using NAnt.Core;
using NAnt.Core.Tasks;
using NAnt.Core.Attributes;

namespace Brarito.Nant.Tasks
{
	public abstract class SvnTask : Task
	{
		protected SvnExecTask _task;

		public SvnTask()
		{}

		public SvnTask(SvnExecTask task)
		{
			_task = task;
		}

		protected override void ExecuteTask()
		{
			_task.Project = this.Project;
			_task.Execute();
		}
	}
}

/*
 * Merges a tagged tree back into a working copy by running svn merge <repository-url>
 * <tags-url>/<target-version>/<target-stage> from the working directory. All five attributes are
 * required, and any exception from the run is logged at error level.
 */
using System;
using NAnt.Core;
using NAnt.Core.Tasks;
using NAnt.Core.Attributes;

namespace Brarito.Nant.Tasks
{
	[TaskName("svn.rollback")]
	public class SvnRollback : Task
	{
		protected SvnExecTask _task;
		private string _workingDirectory;
		private string _repositoryUrl;
		private string _tagsUrl;
		private string _targetVersion;
		private string _targetStage;





		public SvnRollback() : this(new SvnExecTask()) { }

		public SvnRollback(SvnExecTask execTask)
		{
			_task = execTask;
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


		[TaskAttribute("repository-url", Required=true)]
		public string RepositoryUrl
		{
			get
			{
				return _repositoryUrl;
			}
			set
			{
				_repositoryUrl = value;
			}
		}

		[TaskAttribute("tags-url", Required=true)]
		public string TagsUrl
		{
			get
			{
				return _tagsUrl;
			}
			set
			{
				_tagsUrl = value;
			}
		}

		[TaskAttribute("target-version", Required=true)]
		public string TargetVersion
		{
			get
			{
				return _targetVersion;
			}
			set
			{
				_targetVersion = value;
			}
		}

		[TaskAttribute("target-stage", Required=true)]
		public string TargetStage
		{
			get
			{
				return _targetStage;
			}
			set
			{
				_targetStage = value;
			}
		}


		protected override void ExecuteTask()
		{
			try
			{
				 _task.AddArgument("merge");

                 _task.AddArgument(RepositoryUrl);
				 // The tag path joins the three parts with slashes and cleans up nothing. For
				 // example, tags-url T, version 1.4 and stage prod give T/1.4/prod, and a trailing
				 // slash on T gives T//1.4/prod.
				 string merge_dir = string.Format("{0}/{1}/{2}", TagsUrl, TargetVersion, TargetStage);
                 _task.AddArgument(merge_dir);
				 _task.WorkingDirectory = WorkingDirectory;
	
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

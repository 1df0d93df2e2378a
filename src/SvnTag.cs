/*
 * Tags a revision by running svn copy from the repository URL to
 * <tags-url>/<tag-version>/<tag-stage> with a -m log message, and all five attributes are
 * required. The target path is built first, then the arguments are added in command order, the
 * project is set and svn runs; a thrown exception is logged at error level.
 */
using System;
using NAnt.Core;
using NAnt.Core.Tasks;
using NAnt.Core.Attributes;

namespace Brarito.Nant.Tasks
{
	[TaskName("svn.tag")]
	public class SvnTag : Task
	{
		protected SvnExecTask _task;
		private string _repositoryUrl;
		private string _tagsUrl;
		private string _tagVersion;
		private string _tagStage;
		private string _comments;

		public SvnTag() : this(new SvnExecTask()) {}

		public SvnTag(SvnExecTask execTask)
		{
			_task = execTask;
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

		[TaskAttribute("tag-version", Required=true)]
		public string TagVersion
		{
			get
			{
				return _tagVersion;
			}
			set
			{
				_tagVersion = value;
			}
		}

		[TaskAttribute("tag-stage", Required=true)]
		public string TagStage
		{
			get
			{
				return _tagStage;
			}
			set
			{
				_tagStage = value;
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
			 
				// For example, tags-url T, version 2.1 and stage qa give T/2.1/qa; the parts are
				// joined as given, with no slashes trimmed.
				string toUrl = string.Format("{0}/{1}/{2}", TagsUrl, TagVersion, TagStage);
				 
			    _task.AddArgument("copy");
 
				_task.AddArgument(RepositoryUrl);
				_task.AddArgument(toUrl);

				_task.AddArgument("-m");
                _task.AddArgument(Comments);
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

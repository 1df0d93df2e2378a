/*
 * Edits a config file's appSettings from a build script. The file is loaded once, then every add
 * child is applied in document order, then every remove child, and the result is saved over the
 * same file. Because removals run after additions, a key named in both an add and a remove is
 * absent from the saved file.
 */
using NAnt.Core;
using NAnt.Core.Attributes;
using NAnt.Core.Types;

namespace Brarito.Nant.Tasks
{
	[TaskName("config")]
	public class Config : Task
	{
        
		private AddCollection _addElements;
		private RemoveCollection _removeElements;
		protected Task _task;
        private string _configFile;
        private ConfigFile _config;

        /// <summary>
        /// Created on first access from FileName, so the file attribute must be set before then.
        /// The setter replaces it, and because its methods are virtual, a subclass can change how
        /// the file is loaded, edited or saved.
        /// </summary>
        public ConfigFile ConfigFile
        {
            get
            {
                if(_config == null)
                {
                    _config = new ConfigFile(this.FileName, this);
                }

                return _config;
            }
            set
            {
                _config = value;
            }
        }

		public Config()
		{
			_addElements = new AddCollection();
			_removeElements = new RemoveCollection();
		}

		[BuildElementArray("add")]
		public AddCollection AddElements
		{
			get 
			{
				return _addElements;
			}
		}

		[BuildElementArray("remove")]
		public RemoveCollection RemoveElements
		{
			get 
			{
				return _removeElements;
			}
		}

		[TaskAttribute("file", Required=true)]
		public string FileName
		{
			get
			{
				return _configFile;
			}
			set
			{
                _configFile = value;
			}
		}

		protected override void ExecuteTask()
		{
            this.ConfigFile.Load();
            AddConfigElements();
            RemoveConfigElements();
            this.ConfigFile.Save();
		}

		protected void AddConfigElements()
		{
			foreach(AddElement ae in this.AddElements)
			{
				this.ConfigFile.AddElement(ae.KeyName, ae.KeyValue, ae.PreserveExisting);
			}
		}

		protected void RemoveConfigElements()
		{
			foreach(RemoveElement re in this.RemoveElements)
			{
                this.ConfigFile.RemoveElement(re.KeyName);
			}
		}
	}
}

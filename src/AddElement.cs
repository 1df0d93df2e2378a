/*
 * Holds one add child element of the config task: a required key name and value, and an optional
 * preserve flag, false by default, that Config passes to ConfigFile.AddElement to keep an existing
 * key's value.
 */
using NAnt.Core;
using NAnt.Core.Attributes;

namespace Brarito.Nant.Tasks
{
	[ElementName("add")]
	public class AddElement : Element
	{
		private string _keyName;
		private string _keyValue;
		private bool _preserveExisting = false;


        public AddElement()
		{
		}

		[TaskAttribute("key-name", Required=true)]
		public string KeyName 
		{
			get
			{
				return _keyName;
			}
			set
			{
				_keyName = value;
			}
		}

		[TaskAttribute("key-value", Required=true)]
		public string KeyValue 
		{
			get
			{
				return _keyValue;
			}
			set
			{
				_keyValue = value;
			}
		}

		[TaskAttribute("preserve", Required=false)]
		public bool PreserveExisting
		{
			get
			{
				return _preserveExisting;
			}
			set
			{
				_preserveExisting = value;
			}
		}
	}
}

/*
 * Holds one remove child element of the config task: the required name of the appSettings key that
 * ConfigFile.RemoveElement deletes.
 */
using NAnt.Core;
using NAnt.Core.Attributes;

namespace Brarito.Nant.Tasks
{
	[ElementName("remove")]
	public class RemoveElement : Element
	{
		private string _keyName;


        public RemoveElement()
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
	}
}

using System;
using System.Xml;

namespace Brarito.Nant.Tasks
{
	/// <summary>
	/// A wellknown entry's mode and type, read from the node's mode and type attributes. Mode
	/// defaults to SingleCall; setting Type writes it back into the node.
	/// </summary>
	public class ServiceEntry
	{
		private XmlNode _node;
		private string _mode = "SingleCall";
		private string _type;

		public ServiceEntry(XmlNode node)
		{
			_node = node;
			if(node.Attributes["mode"] != null)
			{
				_mode = node.Attributes["mode"].Value;
			}
			_type = node.Attributes["type"].Value;
		}

		public string Mode
		{
			get
			{
                return _mode;
			}
		}

		public string Type
		{
			get
			{
			    return _type;
			}
			set
			{
				_type = value;
				_node.Attributes["type"].Value = value;
			}
		}


	}
}

using System;
using System.Xml;

namespace Brarito.Nant.Tasks
{
	/// <summary>
	/// Mode defaults to SingleCall. Neither Mode nor Type is ever read from the node.
	/// </summary>
	public class ServiceEntry
	{
		private XmlNode _node;
		private string _mode = "SingleCall";
		private string _type;

		public ServiceEntry(XmlNode node)
		{
			_node = node;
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
		}


	}
}

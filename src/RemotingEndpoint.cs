/*
 * Rewrites the type attribute of each wellknown entry in a remoting config file so it names the
 * given assembly version and public key token. ServiceEntry reads and writes the attribute on the
 * node, and ServiceType splits the old value and formats the new one, keeping the class, assembly
 * and culture.
 */
using System;
using System.Xml;
using NAnt.Core;
using NAnt.Core.Attributes;

namespace Brarito.Nant.Tasks
{
	[TaskName("add_endpoint")]
	public class RemotingEndpoint : Task
	{
		private string _version;
		private string _file;
		private string _publicKeyToken;

		[TaskAttribute("version", Required=true)]
		public string Version
		{
			get 
			{
				return _version;
			}
			set
			{
				_version = value;
			}
		}

		[TaskAttribute("file", Required=true)]
		public string File
		{
			get
			{
				return _file;
			}
			set
			{
				_file = value;
			}
		}

		[TaskAttribute("publickeytoken", Required=false)]
		public string PublicKeyToken
		{
			get
			{
				// An unset or empty token is replaced by the default constant, and that default is
				// also stored in the field.
				if(this._publicKeyToken == null || this._publicKeyToken ==  string.Empty)
				{
                    _publicKeyToken = DEFAULT_PUBLIC_KEY_TOKEN;
				}
				return _publicKeyToken;
			}
			set
			{
				_publicKeyToken = value;
			}
		}
		

		private const string DEFAULT_PUBLIC_KEY_TOKEN = "a85d6bf8ca5f760d";

		protected override void ExecuteTask()
		{
			AddService();
		}

		/// <summary>
		/// Rewrites the type of each wellknown entry of the remoting service nodes to the strong
		/// name with the task's version and public key token, then saves the file once.
		/// </summary>
		private void AddService()
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(this._file);

			XmlNodeList nodeList = doc.SelectNodes("/configuration/system.runtime.remoting/application/service");

			foreach(XmlNode service in nodeList)
			{
				foreach(XmlNode node in service.SelectNodes("wellknown"))
				{
					ServiceEntry entry = new ServiceEntry(node);
					ServiceType type = new ServiceType(entry.Type);
					type.Version = this.Version;
					type.PublicKeyToken = this.PublicKeyToken;
					entry.Type = type.ToString();
				}
			}
			doc.Save(this._file);
		}
	}
}

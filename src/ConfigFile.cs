/*
 * Wraps an XmlDocument of a .NET-style config file and edits the add entries under
 * /configuration/appSettings by key. Callers call Load first, then any number of AddElement and
 * RemoveElement calls, which change only the in-memory document, then Save, which writes it back
 * to the same path. Progress goes to the parent task's log at info level when a parent task was
 * given.
 */
using System;
using System.Linq;
using System.Xml;

namespace Brarito.Nant.Tasks
{
    public class ConfigFile
    {
        public XmlDocument Xml;
        public string _filename;
        public NAnt.Core.Task _parentTask;

        public ConfigFile(string filename)
        {
            _filename = filename;
            Xml = new XmlDocument();
            // With no resolver, external references such as a DTD are not fetched while loading.
            Xml.XmlResolver = null;
        }

        public ConfigFile(string filename, NAnt.Core.Task parentTask) : this(filename)
        {
            this._parentTask = parentTask;
        }

        public virtual void Load()
        {
            Xml.Load(_filename);
        }

        /// <summary>
        /// An existing key is overwritten unless preserve is true, but a missing key is always
        /// appended, whatever preserve says. For example, with key A present, AddElement("A", "2",
        /// true) leaves A unchanged, while AddElement("B", "2", true) still adds B.
        /// </summary>
        public virtual void AddElement(String key, String keyValue, bool preserve)
        {
            // Find the add node in the settings file
            XmlNode foundNode = FindKey(key);

            if(foundNode != null)
            {
                if(!preserve)
                {
                    Log("Updating key " + key + " with value " + keyValue);
                    foundNode.Attributes["key"].Value = key;
                    foundNode.Attributes["value"].Value = keyValue;
                }
                else
                {
                    Log("Preserving key " + key);
                }
            }
            else
            {
                Log("Adding key " + key + " with value " + keyValue);

                // A file with no appSettings section gets one under configuration.
                XmlNode appSettings = this.Xml.SelectSingleNode("/configuration/appSettings");
                if(appSettings == null)
                {
                    // Creates appSettings as the last child of the root configuration element so
                    // the new entry has a parent.
                    appSettings = this.Xml.SelectSingleNode("/configuration").AppendChild(this.Xml.CreateElement("appSettings"));
                }
                XmlElement element = this.Xml.CreateElement("add");
                element.SetAttribute("key", key);
                element.SetAttribute("value", keyValue);
                appSettings.AppendChild(element);
            }
        }

        public virtual void RemoveElement(String key)
        {
            XmlNode appSettings = this.Xml.SelectSingleNode("/configuration/appSettings");
            // A key that is not present is ignored, so a second removal of the same key does
            // nothing.
            XmlNode foundNode = FindKey(key);

            if(foundNode != null)
            {
                Log("Removing key " + key);
                appSettings.RemoveChild(foundNode);
            }
        }

        /// <summary>
        /// The add entry whose key attribute equals the key, compared as text, or null.
        /// </summary>
        private XmlNode FindKey(String key)
        {
            return this.Xml.SelectNodes("/configuration/appSettings/add").Cast<XmlElement>()
                .FirstOrDefault(add => add.GetAttribute("key") == key);
        }

        public virtual void Save()
        {
            this.Xml.Save(_filename);
        }

        private void Log(String message)
        {
            if(_parentTask != null)
            {
                _parentTask.Log(NAnt.Core.Level.Info, message);
            }
        }
    }
}

// Stand-in for NAnt: a plain replacement of NAnt.Core's attributes, with only what src/ calls.
// Each keeps the name it is given, for the host to read.
using System;

namespace NAnt.Core.Attributes
{
    public abstract class NamedAttribute : Attribute
    {
        private string _name;

        /// <summary>
        /// The name is stored unchecked; NAnt's own attributes reject a null or blank name.
        /// </summary>
        protected NamedAttribute(string name)
        {
            _name = name;
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TaskNameAttribute : NamedAttribute
    {
        public TaskNameAttribute(string name) : base(name)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ElementNameAttribute : NamedAttribute
    {
        public ElementNameAttribute(string name) : base(name)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class BuildElementArrayAttribute : NamedAttribute
    {
        public BuildElementArrayAttribute(string name) : base(name)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class TaskAttributeAttribute : NamedAttribute
    {
        private bool _required;

        public TaskAttributeAttribute(string name) : base(name)
        {
        }

        public bool Required
        {
            get
            {
                return _required;
            }
            set
            {
                _required = value;
            }
        }
    }
}

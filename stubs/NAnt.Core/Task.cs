// Stand-in for NAnt: a plain replacement of NAnt.Core's Task, with only what src/ calls.
using System;

namespace NAnt.Core
{
    public abstract class Task : Element
    {
        private Project _project;

        public Project Project
        {
            get
            {
                return _project;
            }
            set
            {
                _project = value;
            }
        }

        public void Execute()
        {
            ExecuteTask();
        }

        protected abstract void ExecuteTask();

        /// <summary>
        /// Writes the message with its level to the console.
        /// </summary>
        public void Log(Level messageLevel, string message)
        {
            Console.WriteLine("{0}: {1}", messageLevel, message);
        }
    }
}

// Does the host's part that NAnt does for this plug-in, and no more: reads a build file and runs
// the Brarito.Nant.Tasks tasks in it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using Brarito.Nant.Tasks;
using NAnt.Core;
using NAnt.Core.Attributes;

namespace Brarito.Nant.Example
{
    public static class Program
    {
        /// <summary>
        /// Returns 2 unless given exactly one argument, 1 when the run throws anything (printing
        /// only the exception's message), and 0 otherwise.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example <build file>");
                return 2;
            }
            try
            {
                Run(args[0]);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("BUILD FAILED: " + ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Works from the build file's folder and runs, in document order, each element whose
        /// name is a task's [TaskName].
        /// </summary>
        public static void Run(string buildFile)
        {
            // The full path is needed before the next steps: for a bare name such as build.xml,
            // GetDirectoryName would give an empty string, which CurrentDirectory does not accept.
            string path = Path.GetFullPath(buildFile);
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            // Relative paths inside tasks, such as file="app.config", then resolve against the
            // build file's folder; the process-wide directory stays changed after Run returns.
            Environment.CurrentDirectory = Path.GetDirectoryName(path);

            Dictionary<string, Type> taskTypes = new Dictionary<string, Type>();
            // Only types in the assembly that holds Config are found; if two carry the same task
            // name, the one GetTypes yields later wins.
            foreach (Type type in typeof(Config).Assembly.GetTypes())
            {
                TaskNameAttribute taskName = type.GetCustomAttribute<TaskNameAttribute>();
                if (taskName != null)
                {
                    taskTypes[taskName.Name] = type;
                }
            }

            Project project = new Project();
            foreach (XmlElement element in doc.SelectNodes("//*"))
            {
                Type taskType;
                if (taskTypes.TryGetValue(element.Name, out taskType))
                {
                    Task task = (Task)Activator.CreateInstance(taskType);
                    // Filling comes before Execute, so a missing required attribute stops the
                    // build before that task does anything.
                    Fill(task, element, element.Name);
                    task.Project = project;
                    task.Execute();
                }
            }
        }

        /// <summary>
        /// Sets the [TaskAttribute] properties from the element's attributes and fills each
        /// [BuildElementArray] collection with one element per child of that name.
        /// </summary>
        private static void Fill(object target, XmlElement element, string taskName)
        {
            foreach (PropertyInfo property in target.GetType().GetProperties())
            {
                TaskAttributeAttribute attribute = property.GetCustomAttribute<TaskAttributeAttribute>();
                if (attribute != null && element.HasAttribute(attribute.Name))
                {
                    // Convert.ChangeType turns the attribute text into strings, booleans such as
                    // preserve="true" or numbers, but throws InvalidCastException for types like
                    // DirectoryInfo.
                    property.SetValue(target, Convert.ChangeType(element.GetAttribute(attribute.Name), property.PropertyType));
                }
                else if (attribute != null && attribute.Required)
                {
                    // A config child without key-name gives "config: <add> lacks the required
                    // attribute 'key-name'", because taskName stays the top task's name at every
                    // nested level.
                    throw new InvalidOperationException(string.Format("{0}: <{1}> lacks the required attribute '{2}'",
                        taskName, element.Name, attribute.Name));
                }

                BuildElementArrayAttribute array = property.GetCustomAttribute<BuildElementArrayAttribute>();
                if (array != null)
                {
                    // The collection is read and never assigned, so the property must already hold
                    // one, and its type needs exactly one public Add or GetMethod throws.
                    object collection = property.GetValue(target);
                    MethodInfo add = collection.GetType().GetMethod("Add");
                    foreach (XmlNode child in element.ChildNodes)
                    {
                        if (child.Name == array.Name)
                        {
                            // The item's type comes from Add's parameter, and the recursive Fill
                            // gives items their own attributes and nested arrays the same way.
                            object item = Activator.CreateInstance(add.GetParameters()[0].ParameterType);
                            Fill(item, (XmlElement)child, taskName);
                            add.Invoke(collection, new object[] { item });
                        }
                    }
                }
            }
        }
    }
}

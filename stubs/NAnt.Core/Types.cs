// Stand-in for NAnt: a plain replacement of NAnt.Core's Argument and ArgumentCollection, with only
// what src/ calls.
using System.Collections.Generic;

namespace NAnt.Core.Types
{
    /// <summary>
    /// One argument of a program, passed to it as it is.
    /// </summary>
    public class Argument
    {
        private string _value;

        public Argument(string value)
        {
            _value = value;
        }

        public string Value
        {
            get
            {
                return _value;
            }
        }
    }

    public class ArgumentCollection : List<Argument>
    {
    }
}

/*
 * Holds RemoveElement items in a typed list, added and read by position.
 */
using System.Collections;

namespace Brarito.Nant.Tasks
{
    public class RemoveCollection : CollectionBase
    {
        public int Add(RemoveElement element)
        {
            return base.InnerList.Add(element);
        }

        /// <summary>
        /// Read-only; the cast throws if a non-RemoveElement entered through the IList interface.
        /// </summary>
        public RemoveElement this[int index] { get { return (RemoveElement)base.InnerList[index]; } }
    }
}

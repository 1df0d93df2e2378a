/*
 * Holds AddElement items in a typed list, added and read by position.
 */
using System.Collections;

namespace Brarito.Nant.Tasks
{
    public class AddCollection : CollectionBase
    {
        public int Add(AddElement element)
        {
            // Writing to InnerList skips CollectionBase's OnInsert and OnValidate hooks; returns
            // the new zero-based index.
            return base.InnerList.Add(element);
        }

        public AddElement this[int index] { get { return (AddElement)base.InnerList[index]; } }
    }
}

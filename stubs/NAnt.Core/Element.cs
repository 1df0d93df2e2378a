// Stand-in for NAnt: a plain replacement of NAnt.Core's Element, with only what src/ calls.
namespace NAnt.Core
{
    /// <summary>
    /// An XML element of the build file that the host fills from its attributes.
    /// </summary>
    public class Element
    {
    }
}

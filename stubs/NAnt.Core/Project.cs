// Stand-in for NAnt: a plain replacement of NAnt.Core's Project, with only what src/ calls.
namespace NAnt.Core
{
    /// <summary>
    /// The build that a task runs in.
    /// </summary>
    public class Project
    {
    }
}

// Stand-in for NAnt: a plain replacement of NAnt.Core's Level, with only what src/ calls.
namespace NAnt.Core
{
    public enum Level
    {
        Info,
        Error
    }
}

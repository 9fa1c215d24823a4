namespace Jallavik.MvvmCross.Plugins.AppVersion
{
    /// <summary>
    /// One entry of the store lookup reply's "results" list; nothing reads its fields yet.
    /// </summary>
    public class Result
    {
    }
}

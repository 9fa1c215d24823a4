// Stand-in for MvvmCross.Platform.UI.MvxColor (MvvmCross 5): the core only declares a field of it.
namespace MvvmCross.Platform.UI
{
    public class MvxColor
    {
    }
}

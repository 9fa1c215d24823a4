namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// Single is 0, so an unset view type reads as Single.
    /// </summary>
    public enum LocationViewType
    {
        Single = 0,
        Multi = 1,
    }
}

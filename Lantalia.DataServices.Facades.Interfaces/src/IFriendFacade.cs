namespace Lantalia.DataServices.Facades.Interfaces
{
    /// <summary>
    /// Registered by type; the app calls none of its facade's members through this interface.
    /// </summary>
    public interface IFriendFacade
    {
    }
}

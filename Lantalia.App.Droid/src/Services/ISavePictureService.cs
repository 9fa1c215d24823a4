namespace Lantalia.App.Droid.Services
{
    /// <summary>
    /// Saves a picture to the device gallery (SavePictureService), reporting through the actions.
    /// </summary>
    public interface ISavePictureService
    {
        void Save(string fileName, byte[] fileContents, System.Action successAction = null, System.Action failAction = null, System.Action permissionAction = null);
    }
}

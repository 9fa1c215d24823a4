namespace Lantalia.DataServices.Facades.Models.Models
{
    /// <summary>
    /// A friend of the user; IsRegistered tells whether the friend has an account yet.
    /// </summary>
    public class Friend
    {
        public string Id { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool IsRegistered { get; set; }
    }
}

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    /// <summary>
    /// Id is what SecurityCameraOrder lists refer to.
    /// </summary>
    public class SecurityCameraOrderResponse
    {
        /// <summary>
        /// Camera id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Camera name
        /// </summary>
        public string Name { get; set; }
    }
}

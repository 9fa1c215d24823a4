namespace Lantalia.DataServices.Facades.Models.Models
{
    /// <summary>
    /// One error of a failed cloud service call: its code name and description.
    /// </summary>
    public class ApiErrorResponse
    {
        public string Code { get; set; }
        public string ErrorDescription { get; set; }
    }
}

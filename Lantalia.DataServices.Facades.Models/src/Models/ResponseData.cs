namespace Lantalia.DataServices.Facades.Models.Models
{
    /// <summary>
    /// Adds a typed payload to the common status and error fields.
    /// </summary>
    public class ResponseData<T> : ResponseBase
    {
        /// <summary>
        /// Response Json data.
        /// </summary>
        public T Content { get; set; }
    }
}

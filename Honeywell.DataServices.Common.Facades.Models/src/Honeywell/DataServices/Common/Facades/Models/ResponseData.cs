/*
 * Wraps a payload of any type T alongside the inherited ResponseBase members.
 */
namespace Honeywell.DataServices.Common.Facades.Models
{
    public class ResponseData<T> : ResponseBase
    {
        public T Content { get; set; }
    }
}

/*
 * Declares token-bearing async calls that fetch a picture by name or delete by set id, returning
 * raw responses.
 */
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Obdalia.ApiWrapper
{
    public interface ITcPicturesApi
    {
        Task<IRestResponse> GetPictureByNameAsync(string accessToken, string name);
        Task<IRestResponse> DeletePictureBySetIdAsync(string accessToken, string setId);
    }
}

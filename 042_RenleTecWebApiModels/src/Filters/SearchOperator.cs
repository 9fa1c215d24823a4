/*
 * Lists the comparison kinds a search filter can apply to values.
 */
namespace RenleTec.WebApi.Models.Filters
{
    public enum SearchOperator
    {
        Contains,

        Equals,

        NotEqual
    }
}

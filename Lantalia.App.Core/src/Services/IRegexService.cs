namespace Lantalia.App.Core.Services
{
    /// <summary>
    /// Format checks for values the user types in.
    /// </summary>
    public interface IRegexService
    {
        bool IsValidEmailAddress(string email);
        bool IsValidPostCode(string postCode, string country);
    }
}

/*
 * Two-state hot water switch where Off is 0, On is 1.
 */
namespace RenleTec.WebApi.Models.Requests
{
    public enum DhwState
    {
        Off,

        On
    }
}

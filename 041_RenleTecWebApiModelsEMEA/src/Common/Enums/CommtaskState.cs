/*
 * States a comm task can report, each given an explicit number from 0 to 4.
 */
namespace RenleTec.WebApi.Models.EMEA.Common.Enums
{
    public enum CommtaskState
    {
        Created = 0,
        Running = 1,
        Repeated = 2,
        Succeeded = 3,
        Failed = 4,
    }
}

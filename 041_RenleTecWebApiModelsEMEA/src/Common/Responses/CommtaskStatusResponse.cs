/*
 * Pairs a comm task id with its state from CommtaskState.
 */
namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{
    public partial class CommtaskStatusResponse
    {
        public string CommtaskId { get; set; }

        public Enums.CommtaskState State { get; set; }
    }
}

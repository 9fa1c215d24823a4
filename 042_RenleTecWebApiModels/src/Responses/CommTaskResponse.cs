/*
 * Carries only the state of a comm task, as a CommTaskState value.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class CommTaskResponse
	{
		public CommTaskState State { get; set; }
	}
}

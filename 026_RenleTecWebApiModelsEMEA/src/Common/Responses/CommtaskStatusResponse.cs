using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{
	/// <summary>
	/// Reports the progress of one asynchronous command task.
	/// </summary>
	public class CommtaskStatusResponse
	{
		public CommtaskStatusResponse() {}

        /// <summary>
        /// Gets or sets the Commtask identifier.
        /// </summary>
        public string CommtaskId { get; set; }

        /// <summary>
        /// Gets or sets the Commtask state.
        /// </summary>
        public CommtaskState State { get; set; }
	}
}

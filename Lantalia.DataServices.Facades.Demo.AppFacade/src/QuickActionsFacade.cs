/*
 * Forwards quick-action requests to the IDemoService given to the constructor and answers with a
 * fixed CommTask.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
    public class QuickActionsFacade : IQuickActionsFacade
    {
        private readonly IDemoService _demoService;

        public QuickActionsFacade(IDemoService demoService)
        {
            _demoService = demoService;
        }
        
        public async Task<ResponseData<CommTask>> PutQuickActionByLocationId(QuickActionRequestPutBySystemId quickActionRequest)
        {
            await Task.Delay(250);
            // The service call runs only after the 250 ms wait has finished. The returned task Id
            // is always "0", whatever action was set.
            _demoService.SetQuickAction(quickActionRequest);
            return new ResponseData<CommTask>
            {
                Status = ResponseStatus.Success,
                Content = new CommTask
                {
                    Id = "0"
                }
            };
        }
    }
}

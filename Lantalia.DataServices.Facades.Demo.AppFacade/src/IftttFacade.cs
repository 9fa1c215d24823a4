/*
 * Implements IIftttFacade with an empty body, declaring no fields, constructor or methods of its
 * own, so instances hold no state.
 */
using Lantalia.DataServices.Facades.Interfaces;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;

namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
    public class IftttFacade : IIftttFacade
    {
    }
}

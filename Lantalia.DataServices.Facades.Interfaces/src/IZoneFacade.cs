/*
 * Sets zone setpoints for heat and cool together, heat only, cool only, or hot water. All four
 * take a SetTempRequest and return a ResponseBase.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models;

namespace Lantalia.DataServices.Facades.Interfaces
{
    public interface IZoneFacade
    {
        Task<ResponseBase> SetHeatAndCoolZoneTemp(SetTempRequest setTempRequest);

        Task<ResponseBase> SetHeatZoneTemp(SetTempRequest setTempRequest);

        Task<ResponseBase> SetCoolZoneTemp(SetTempRequest setTempRequest);

        Task<ResponseBase> SetHotWater(SetTempRequest setTempRequest);
    }
}

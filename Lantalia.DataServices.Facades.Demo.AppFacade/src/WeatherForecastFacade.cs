/*
 * Returns today's weather and the multi-day forecast from the injected service. Each result is
 * wrapped in a response whose status is Success and is returned after a 250 ms delay.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Demo.AppFacade;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
	public class WeatherForecastFacade : IWeatherForecastFacade
		{
        private readonly IDemoService _demoService;

        public WeatherForecastFacade(IDemoService demoService)
        {
            _demoService = demoService;
        }

        public async Task<ResponseData<WeatherTodayResponse>> GetWeatherAsync(WeatherForecastRequest request)
        {
            // This empty content is replaced below, so the response always carries whatever the
            // service returns.
            var responseData = new ResponseData<WeatherTodayResponse> {Content = new WeatherTodayResponse()};
            responseData.Status = ResponseStatus.Success;

            responseData.Content = _demoService.GetWeatherTodayResponse();

            await Task.Delay(250);

            return responseData;
        }

        public async Task<ResponseData<ForecastResponse>> GetForecastAsync(WeatherForecastRequest request)
        {
            // As in GetWeatherAsync, the placeholder content is overwritten by the service's
            // forecast before the delay.
            var responseData = new ResponseData<ForecastResponse> { Content = new ForecastResponse() };
            responseData.Status = ResponseStatus.Success;
            responseData.Content = _demoService.GetForecastResponse();

            await Task.Delay(250);

            return responseData;
        }
    }
}

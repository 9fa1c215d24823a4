/*
 * Chart view setup for a location: its name plus two dropdowns, for charts and for instances, each
 * held as a list of string key/value pairs.
 */
using System;
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class ChartsViewModelResponse
    {
        public ChartsViewModelResponse()
        {}

        public String LocationName { get; set; }

        public List<KeyValuePair<string, string>> ChartDropDown { get; set; }

        public List<KeyValuePair<string, string>> InstanceDropDown { get; set; }
    }
}

/*
 * A single string key and value of user settings data.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.Models
{
    public class SettingsUserData
    {
        public SettingsUserData() { }

        public string Key { get; set; }
        public string Value { get; set; }

    }
}

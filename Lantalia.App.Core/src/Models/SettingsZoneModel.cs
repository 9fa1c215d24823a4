/*
 * Plain data for one zone in a settings list: id, name, position, list size and a hot-water flag.
 * ToString prints only the name, id and Currentindex.
 */
namespace Lantalia.App.Core.Models
{
    public class SettingsZoneModel
    {
        public SettingsZoneModel()
        {
        }

        public string ZoneId { get; set; }
        public string Name { get; set; }
        public int Currentindex { get; set; }
        public int TotalItems { get; set; }
        public bool IsHotWater { get; set; }

        public override string ToString()
        {
            return string.Format("Name = {0}, Zone ID = {1}, Currentindex = {2}", Name, ZoneId, Currentindex);
        }
    }
}

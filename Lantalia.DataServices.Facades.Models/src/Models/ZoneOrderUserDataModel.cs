namespace Lantalia.DataServices.Facades.Models.Models
{
    /// <summary>
    /// One stored preference row, keyed by user, vendor and key. For the zone order, splitting
    /// Value on ';' gives the zone ids in order, so "1;2;3" yields three ids, while an empty Value
    /// yields a single empty entry.
    /// </summary>
    public class ZoneOrderUserDataModel
    {
        /// <summary>
        /// Native user id for which the preference is stored.
        /// Might change, if user will be linked to different account.
        /// </summary>        
        public string UserID { get; set; }
        
        /// <summary>
        /// Application vendor. E.g. for lantalia it's "LANTALIA".
        /// It's required to have that value, to not make an override in
        /// case of switching between apps.
        /// </summary>
        public string VendorPrefix { get; set; }
        
        /// <summary>
        /// The key for a user preference.
        /// For example it can be "ZoneOrder" which stores order of the zones.
        /// </summary>        
        public string Key { get; set; }
        
        /// <summary>
        /// The value for a user preference.
        /// For example it can be ;eg. "34619862;11526457;13463332;2147768" 
        /// which is a semicolon sepparated list of zones, in the following order:
        /// Bedroom;Living ROom;Home Office;All Zones
        /// </summary>
        public string Value { get; set; }
    }
}

/*
 * Holds an IsLinked flag, false by default, and declares an explicit parameterless constructor.
 */
namespace Honeywell.DataServices.Tc.Facade.Models
{
    public class SecurityPanel
    {
        public SecurityPanel(){}
        public bool IsLinked { get; set; }
    }  
}

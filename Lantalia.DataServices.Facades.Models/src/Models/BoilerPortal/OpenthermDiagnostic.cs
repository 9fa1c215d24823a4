/*
 * Defines one OpenTherm diagnostic by id, name, description, Unit and integer Position. UnitString
 * is computed from Unit through EnumHelper.GetEnumDisplay on each read.
 */
using System;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Enums.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class OpenthermDiagnostic
    {
        public OpenthermDiagnostic()
        {

        }

        public String Id { get; set; }

        public String Name { get; set; }

        public String Description { get; set; }

        public Unit Unit { get; set; }

        public int Position { get; set; }

        public string UnitString
        {
            get { return EnumHelper.GetEnumDisplay(Unit); }
        }
    }
}

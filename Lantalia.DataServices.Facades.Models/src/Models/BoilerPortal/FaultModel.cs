/*
 * A fault entry holding its type and its Since value, both as display strings.
 */
using System;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class FaultModel
    {
        public FaultModel()
        {

        }

        public String Type { get; set; }

        public String Since { get; set; }
    }
}

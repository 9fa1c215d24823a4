/*
 * Holds the current active faults in a settable list that stays null until a caller assigns one.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models;

namespace Lantalia.App.Core.Services
{
    public class ActiveAlertService : IActiveAlertService
    {
        public ActiveAlertService()
        {

        }

         public List<ActiveFault> AllActiveFaults {get; set;} 
    }
}

/*
 * Holds the active fault list, which ActiveAlertsOverviewViewModel reads and which may be null.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models;

namespace Lantalia.App.Core.Services
{
    public interface IActiveAlertService
    {
        List<ActiveFault> AllActiveFaults { get; set; }
    }
}

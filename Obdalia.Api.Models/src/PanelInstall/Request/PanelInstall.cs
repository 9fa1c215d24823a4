/*
 * Wraps a list of KeyValue string pairs as one install request.
 */
using System.Collections.Generic;
using Obdalia.Api.Models.PanelInstall;

namespace Obdalia.Api.Models.PanelInstall.Request
{
    public class PanelInstall
    {
        public List<KeyValue> keyValues { get; set; }
    }
}

/*
 * Exposes the current local time, today's date and UTC time as properties.
 */
using System;

namespace Lantalia.App.Core.Services
{
    public interface IDateTimeWrapper
    {
        DateTime Now { get; }
        DateTime Today { get; }
        DateTime UtcNow { get; }
    }

    
}

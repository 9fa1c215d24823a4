using System;

namespace Lantalia.App.Core.Services
{
    /// <summary>
    /// Lets the clock be swapped through IDateTimeWrapper; Now and Today are local time.
    /// </summary>
    public class DateTimeWrapper : IDateTimeWrapper
    {
        public DateTime Now { get { return DateTime.Now; } }
        public DateTime Today { get { return DateTime.Today; } } 
        public DateTime UtcNow { get { return DateTime.UtcNow; } }
    }
}

using System;
using NodaTime;

namespace Lantalia.App.Core.Models
{
	public class ZoneTimeChange
	{
		/// <summary>
		/// Copies the NodaTime fields one by one so views and bindings only ever see a plain
		/// DateTime.
		/// </summary>
		public ZoneTimeChange(LocalDateTime date, int minutes)
        {
			//Convert from NodaTime to DateTime as it's strange to use types that aren't understood by Mvx.
			Date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, date.Millisecond, Date.Kind);
			OffsetMinutes = minutes;
		}

		/// <summary>
		/// Takes the DateTime as given, keeping its Kind.
		/// </summary>
		public ZoneTimeChange(DateTime date, int minutes)
		{
			Date = date;
			OffsetMinutes = minutes;
		}

		public DateTime Date { get; private set; }

		/// <summary>
		/// Signed offset in minutes that applies from Date onwards.
		/// </summary>
		public int OffsetMinutes { get; private set; }

		public override string ToString()
		{
			return $"[ZoneTimeChange: Date={Date}, Minutes={OffsetMinutes}]";
		}
	}
}

/*
 * Lists room names for one zone, identified by ZoneId.
 */
using System.Collections.Generic;

namespace Lantalia.App.Core.Models
{
	public class RoomsInModel
	{
		public RoomsInModel()
		{
		}

		public int ZoneId { get; set; }

		public List<string> Rooms { get; set; }
	}
}

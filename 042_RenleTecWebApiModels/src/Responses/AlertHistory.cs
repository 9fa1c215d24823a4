/*
 * Wraps a list of alert records in a single reply. Each Alert carries its identifier, device and
 * gateway IDs, type and code, then timestamps for creation, acknowledgement, sending and clearing,
 * along with optional measured and limit values and a long text. Nullable members may stay null
 * when a step has not happened or a value is absent. Every Alert member is virtual, so a subclass
 * can override any of them.
 */
using System;
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Responses
{
	public class AlertHistoryReseponse
	{
		/// <summary>
		/// Null until assigned, so readers must handle a null list as well as an empty one.
		/// </summary>
		public List<Alert> Alerts { get; set; }
	}

	public class Alert
	{
		public virtual Guid Identifier { get; set; }
		public virtual int DeviceID { get; set; }
		public virtual int GatewayID { get; set; }
		public virtual string Type { get; set; }
		/// <summary>
		/// A string with an alert code, or <c>null</c>.
		/// </summary>
		public virtual string AlertCode { get; set; }
		public virtual DateTime CreatedAt { get; set; }
		public virtual DateTime? ClearedAt { get; set; }
		public virtual bool CanBeAcknowledged { get; set; }
		public virtual bool CanBeCleared { get; set; }
		public virtual DateTime? AcknowledgedAt { get; set; }
		/// <summary>
		/// AcknowledgedBy is separate from AcknowledgedAt, and each is nullable, so either can be
		/// set without the other.
		/// </summary>
		public virtual int? AcknowledgedBy { get; set; }
		public virtual DateTime? SentAt { get; set; }
		/// <summary>
		/// A plain int, so it reads 0 until set.
		/// </summary>
		public virtual int SentCount { get; set; }
		public virtual bool SendClearedPending { get; set; }
		public virtual DateTime? ClearedSentAt { get; set; }
		public virtual int? CommTaskID { get; set; }
		public virtual DateTime? CommTaskCreated { get; set; }
		public virtual int? Buttons { get; set; }
		public virtual long? CompressedFaultLogID { get; set; }
		public virtual decimal? AlertValue { get; set; }
		public virtual decimal? AlertLimitValue { get; set; }
		public virtual DateTime? RawMessageTimestamp { get; set; }
		public virtual string LongText { get; set; }
	}
}

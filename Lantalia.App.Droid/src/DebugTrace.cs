using MvvmCross.Platform.Platform;
using System;

namespace Lantalia.App.Droid
{
	/// <summary>
	/// MvvmCross Trace implementation for Debug
	/// </summary>
	public class DebugTrace : IMvxTrace
	{
		/// <summary>
		/// Every Trace overload has an empty body, so registering this as the MvvmCross trace
		/// discards all messages at every level, and the Func overload never invokes its delegate,
		/// so building the message costs nothing.
		/// </summary>
		public DebugTrace()
		{
		}

		/// <summary>
		/// Trace the specified message.
		/// </summary>
		/// <param name="level">Level.</param>
		/// <param name="tag">Tag.</param>
		/// <param name="message">Message.</param>
        public void Trace (MvxTraceLevel level, string tag, Func<string> message)
		{
		}

		/// <summary>
		/// Trace the specified message.
		/// </summary>
		/// <param name="level">Level.</param>
		/// <param name="tag">Tag.</param>
		/// <param name="message">Message.</param>
        public void Trace (MvxTraceLevel level, string tag, string message)
		{
		}

		/// <summary>
		/// Trace the specified message.
		/// </summary>
		/// <param name="level">Level.</param>
		/// <param name="tag">Tag.</param>
		/// <param name="message">Message.</param>
		/// <param name="args">Arguments.</param>
        public void Trace (MvxTraceLevel level, string tag, string message, params object[] args)
		{
        }
    }
}

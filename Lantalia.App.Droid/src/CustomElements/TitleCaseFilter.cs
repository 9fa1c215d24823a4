using System;
using Android.Text;
using Lantalia.App.Core.Helpers;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Lantalia.App.Droid.CustomElements
{
	/// <summary>
	/// Title-cases typed or pasted text in the context of the whole field and returns only the
	/// replacement for the inserted range.
	/// </summary>
	public class TitleCaseFilter : Object, IInputFilter
	{
		public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			// Bail out if we're being removed and nothing else has been entered.
			if (end <= start)
			{
				return null;
			}

			// Don't use the original version of source because it is not guaranteed to reflect the current changes.
			// http://code.google.com/p/android/issues/detail?id=35406

			// Use the rest of the original destination. Cut out the piece that will be replaced.
			var destStr = dest.ToString();
			var sourceStr = source.ToString();
			// For example, typing " w" at 5 into "hello" builds "hello w", which title-cases to
			// "Hello W", and the slice (5, 2) gives " W".
			var capitalisedString = destStr.Substring(0, dstart) + sourceStr.Substring(start, end - start) + destStr.Substring(dend);

			// Capitalise the changed input
			var capitalisedAll = StringUtils.ToTitleCase(capitalisedString);

			// Get the substring of the changed input to use as the string to capitalise, this requires start and end to remain constant.
			var capitalisedNew = capitalisedAll.Substring(dstart, end - start);

			if (!sourceStr.Substring(start, end - start).Equals(capitalisedNew))
			{
				// Spans from the inserted range are copied onto the replacement text.
				if (source is ISpanned)
				{
					var sp = new SpannableString(capitalisedNew);
					TextUtils.CopySpansFrom((ISpanned)source, start, end, null, sp, 0);
					return sp;
				}

				return new Java.Lang.String(capitalisedNew);
			}

			// Returning null indicates that the input is valid
			return null;

		}
    }
}

using System;
using Android.Runtime;

namespace Jallavik.Bindings.Droid.AppRater
{
	/// <summary>
	/// The store that AppRater sends the user to; GoogleMarket and AmazonMarket give its page.
	/// </summary>
	[Register ("org/codechimp/apprater/Market", DoNotGenerateAcw=true)]
	public partial interface IMarket : IJavaObject {

		global::Android.Net.Uri GetMarketURI (global::Android.Content.Context p0);
	}
}

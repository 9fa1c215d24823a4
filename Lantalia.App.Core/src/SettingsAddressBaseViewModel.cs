/*
 * Holds the editable address for a settings screen: an Id, street address, city, post code and
 * country, each raising property-change notifications when set. Init stores the Id and starts a
 * load. Loading and saving both wrap a virtual hook, MakeCallForAddressInfo or
 * MakeCallToSaveAddressInfo, between PreApiCall and PostApiCall. The hooks are empty here, so
 * subclasses fill in the actual calls. Setting Country recomputes whether a post code or a PO box
 * is required. The validation helpers return newline-terminated localised messages, or null when
 * the post code is valid, so callers can join them into one error text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Jallavik.Utilities;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.App.Core.Services;
using MvvmCross.Platform.Platform;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models;
using MvvmCross.Plugins.Messenger;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Jallavik.Localisation;


namespace Lantalia.App.Core
{
	public class SettingsAddressBaseViewModel : Lantalia.App.Core.ViewModels.SettingsViewModelBase
	{
		/// <summary>
		/// Both flags are reset by the Country setter on every assignment; these initial values
		/// apply only until a country is first set.
		/// </summary>
		public bool PostCodeRequired = true;
		public bool PoBoxRequired = false;

		/// <summary>
		/// Localised once, when the instance is constructed; a later language change does not
		/// update it.
		/// </summary>
		public string SaveButtonText = LanguageExtensions.Local("GenericSave");

		protected readonly IRegexService RegexService;

		public SettingsAddressBaseViewModel (IRegexService regexService, IAnalyticsService analyticsService) : base(analyticsService)
		{
			RegexService = regexService;
		}

		/// <summary>
		/// GetAddressInfo is started but not awaited, so Init returns before the load has finished.
		/// </summary>
		public virtual void Init(Lantalia.App.Core.SettingsAddressBaseViewModel.Parameters parameters)
		{
			Id = parameters.Id;
			GetAddressInfo ();
		}


		public class Parameters
		{
			public string Id { get; set; }
		}


		/// <summary>
		/// PostApiCall runs whether the awaited call returns or MakeCallForAddressInfo throws.
		/// </summary>
		public virtual async Task GetAddressInfo()
		{
			PreApiCall(false);

			try
			{
				await MakeCallForAddressInfo();
			}
			finally
			{
				PostApiCall();
			}
		}

		/// <summary>
		/// Empty here, so the base load only toggles PreApiCall and PostApiCall; subclasses
		/// override it to fetch and fill the fields.
		/// </summary>
		public virtual async Task MakeCallForAddressInfo()
		{
			
		}


		public virtual async Task SaveData()
		{
			PreApiCall(false);

			try
			{
				await MakeCallToSaveAddressInfo();
			}
			finally
			{
				PostApiCall();
			}
		}

		/// <summary>
		/// Empty here; subclasses override it to send the current field values, and SaveData
		/// brackets it with PreApiCall and PostApiCall.
		/// </summary>
		public virtual async Task MakeCallToSaveAddressInfo()
		{

		}


		private string _id;
		public string Id
		{ 
			get { return _id; }
			set
			{ 
				_id = value;
				RaisePropertyChanged(() => Id);
			}
		}

		private string _address;
		public string Address
		{ 
			get { return _address; }
			set
			{ 
				_address = value;
				RaisePropertyChanged(() => Address);
			}
		}

		private string _city;
		public string City
		{ 
			get { return _city; }
			set
			{ 
				_city = value;
				RaisePropertyChanged(() => City);
			}
		}

		private string _postCode;
		public string PostCode
		{ 
			get { return _postCode; }
			set
			{ 
				_postCode = value;
				RaisePropertyChanged(() => PostCode);
				// PostCodeCountry is built from _postCode and _country on every read, so bindings
				// to it must be notified whenever either part changes.
				RaisePropertyChanged(() => PostCodeCountry);
			}
		}

		private Country _country;
		public Country Country
		{
			set 
			{
				_country = value;
				// The flags are reset before the lookup so that a country needing a post code
				// always ends with PostCodeRequired true and PoBoxRequired false.
				PostCodeRequired = true;
				PoBoxRequired = false;
				// The lookups read the Country getter, so _country must be assigned first or they
				// would test the previous country.
				if(!CountryPostcodeFormat.PostCodeRequired(Country))
				{
					PostCodeRequired = false;
					PoBoxRequired = CountryPostcodeFormat.PoBoxRequired(Country);
				}
				RaisePropertyChanged(() => Country);
				RaisePropertyChanged(() => PostCodeCountry);

				// Published on every assignment, even when the value is unchanged.
				MvxMessenger.Publish(new DialogCountryChangeMessage(this));
			}
			get
			{ 
				return _country;
			}
		}

		private Tuple<string, Country> _postCodeCountry;

		public Tuple<string, Country> PostCodeCountry
		{
			set 
			{ 
				// Writes the backing fields directly, so the Country setter's flag recomputation
				// and its DialogCountryChangeMessage do not run on this path.
				_postCodeCountry = value;
				_postCode = value.Item1;
				_country = value.Item2;

				RaisePropertyChanged(() => PostCodeCountry);
				RaisePropertyChanged(() => PostCode);
				RaisePropertyChanged(() => Country);
			}
			// Returns a new tuple from the current fields each time, not the stored
			// _postCodeCountry.
			get	{ return new Tuple<string,Country> (_postCode, _country); }
		}

		public Dictionary<string, string> CountriesList
		{ 
			get 
			{ 
				// Keyed by the enum member name, and valued by the text localised under "Country"
				// plus that name; ToDictionary throws if two items produce the same name.
				return EnumHelper.GetEnumDisplayCountries(typeof(Country), false, true).ToDictionary(x => ((Country)x).ToString(), x => LanguageExtensions.Local("Country" + x)); 
			}
		}

		public Dictionary<string, string> LanguagesList
		{ 
			get 
			{ 
				return EnumHelper.GetEnumDisplayStingLanguages (typeof(UserLanguage),true).ToDictionary (x => ((UserLanguage)x).ToString (), x => LanguageExtensions.Local ("UserLanguage" + x)); 
			}
		}

		public string CountryHeading
		{ get { return LanguageExtensions.Local("AddressDetailsCountry"); } }

		public string CountrySectionTitle
		{ get { return LanguageExtensions.Local("AddressDetailsCountryRequired"); } }

		public string PostCodeLabel
		{ get { return LanguageExtensions.Local("AddressDetailsPostCode"); } }

		public string AddressLabel
		{ get { return LanguageExtensions.Local("AddressDetailsAddress"); } }

		public string POBox
		{ get { return LanguageExtensions.Local("AddressDetailsPOBox"); } }

		public string CityLabel
		{ get { return LanguageExtensions.Local("AddressDetailsCity"); } }

		protected string GetAddressTypeValidation()
		{
			// The trailing newline lets the caller concatenate this with other messages, such as
			// the one from ValidatePostCode.
			if (PoBoxRequired)
				return LanguageExtensions.Local ("AddressDetailsPOBoxRequired")+"\n";

			return LanguageExtensions.Local ("AddressDetailsStreetAddressRequired")+"\n";
		}

		protected string ValidatePostCode(string zipcode, string country)
		{
			// Returns null for a valid code; concatenating null in C# adds nothing, so a valid
			// post code adds no line to the joined error text.
			return (!RegexService.IsValidPostCode(zipcode, country)) ? LanguageExtensions.Local("AddressDetailsPostCodeValidationError")+"\n" : null;
		}
		
	}
}

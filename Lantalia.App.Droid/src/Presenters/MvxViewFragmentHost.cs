/*
 * Activity that hosts one fragment at a time in a given frame and picks the fragment type from the
 * requested view model's name. Once the view model is set, it scans its assembly for types ending
 * in "FragmentView" and maps each one to a matching view model name. Show loads the view model,
 * creates a new fragment and replaces the frame's content; ClearFragments removes it again.
 * SetFragmentHostFrame must be called first, or Show returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.OS;
using Android.Widget;
using AndroidX.Fragment.App;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using MvvmCross.Core.Views;

namespace Lantalia.App.Droid.Presenters
{
	public class MvxViewFragmentHost : MvxFragmentActivity, IFragmentHost
	{

		FrameLayout _fragmentHostFrame;
		Dictionary<string, Type> _viewModelFragmentLookup;

		MvxFragment _fragmentView;

		public void SetFragmentHostFrame(FrameLayout fragmentHostFrame)
		{
			_fragmentHostFrame = fragmentHostFrame;
		}

		/// <summary>
		/// The lookup uses the type's short name only; it returns null before OnViewModelSet has
		/// built the map or when no entry matches.
		/// </summary>
		public MvxFragment GetMvxFragmentViewForViewModel(Type viewModelType)
		{
			if (_viewModelFragmentLookup != null && _viewModelFragmentLookup.ContainsKey(viewModelType.Name))
			{
				var fragmentViewType = _viewModelFragmentLookup[viewModelType.Name];

				if (fragmentViewType != null)
					return (MvxFragment)Activator.CreateInstance(fragmentViewType);
			}

			return null;
		}

		public bool Show(MvvmCross.Core.ViewModels.MvxViewModelRequest request)
		{
			if (_fragmentHostFrame == null)
				return false;

			if (_fragmentView != null)
			{
				((_fragmentView as IMvxView)?.ViewModel as BaseViewModel)?.EnsureMessageSubscriptionsRemoved();
			}

			_fragmentView = GetMvxFragmentViewForViewModel(request.ViewModelType);

			if (_fragmentView == null)
			{
				LoggerHelper.Trace($"Could not find fragment view type for ViewModel {request.ViewModelType}. Does the name of your view end in 'FragmentView'?");

				return false;
			}

			// A null result means the view model could not be loaded, so nothing is shown.
			var viewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);

			if (viewModel == null)
				return false;

			FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();

			_fragmentView.ViewModel = viewModel;

			transaction.Replace(_fragmentHostFrame.Id, _fragmentView);

			// Committing while allowing state loss avoids an exception when the activity has
			// already saved its state.
			transaction.CommitAllowingStateLoss();

			return true;
		}

		public bool Close(IMvxViewModel viewModel)
		{
			return false;
		}

		public void ClearFragments()
		{
			if (_fragmentView == null)
				return;

			var transaction = SupportFragmentManager.BeginTransaction();

			transaction.Remove(_fragmentView);
			transaction.CommitAllowingStateLoss();

			_fragmentView = null;
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
		}

		protected override void OnViewModelSet()
		{
			base.OnViewModelSet();

			// Example: a type named SettingsFragmentView becomes the key SettingsViewModel; two
			// types with the same short name make ToDictionary throw.
			_viewModelFragmentLookup = GetType().Assembly
				   .GetTypes()
				   .Where(type => type.Name.EndsWith("FragmentView"))
				   .ToDictionary(

					   x => x.Name.Substring(0, x.Name.Length - "FragmentView".Length) + "ViewModel",

					   x => x
				   );

		}
	}
}

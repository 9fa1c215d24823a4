/*
 * Declares MvvmCross-style navigation: opening a view model by type argument or runtime Type,
 * passing parameters as an object or a bundle, with an optional presentation bundle and requester,
 * and closing a given view model. Each call returns a boolean.
 */
using System;
using Honeywell.AppAnalyticsService;
using MvvmCross.Core.ViewModels;
using Obdalia.Api.Models;
using Lantalia.App.Core.Services.Config;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Core.Services
{
    public interface IMvxNavigationService
    {
        bool Navigate<TViewModel>(object parameterValuesObject, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel;
        bool Navigate<TViewModel>(IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel;
        bool Navigate(Type viewModelType, IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null);
        
        bool Close(IMvxViewModel viewModel);
    }
}

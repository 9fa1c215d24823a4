using System;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.ViewModels.BaseViewModels;

namespace Lantalia.App.Core.ViewModels.Security
{
    /// <summary>
    /// Pairs one camera with the dashboard so each camera row can run commands against the
    /// dashboard.
    /// </summary>
    public class WrappedCameraViewModel : WrappedViewModel<CameraViewModel, SecurityDashboardViewModel>
    {
        public WrappedCameraViewModel(CameraViewModel item, SecurityDashboardViewModel parent) : base(item, parent)
        {
        }

        public IMvxCommand CaptureClicked
        {
            // A new command is created on each get, so bindings should read it once, not compare
            // instances.
            get => new MvxCommand(async () => await Parent.CaptureCamera(Item));
        }

        //this is a workaround so that we don't block the UI thread
        // with long-running request
        public IMvxCommand CheckForNewCameraCaptureInBackground
        {
            get => new MvxCommand(async () => await Parent.CheckForNewCameraCapture(Item));
        }
    }
}

/*
 * Extension methods that copy the login view model's four fields into an Android Bundle and read
 * them back. Both directions use the same fixed keys, so a Bundle written by Save can be read back
 * by Restore.
 */
using Android.Runtime;
using Android.OS;
using Lantalia.App.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Jallavik.Utilities;
using MvvmCross.Platform.Droid.Platform;

namespace Lantalia.App.Droid.Persistence
{
    public static class LoginViewModelStore
    {
        private const string AllowLoginKey = "AllowLogin";
        private const string IsLoggingInKey = "IsLoggingIn";
        private const string PasswordKey = "Password";
        private const string UsernameKey = "Username";

        public static void Restore(this LoginViewModel viewModel, Bundle inState)
        {
            // A null bundle leaves every view model field untouched and only writes a trace line.
            if (inState == null)
            {
                MvxTrace.Trace("LoginViewModelStore.Restore - null bundle!");
                return;
            }

            // Keys missing from the bundle follow Bundle's defaults: the booleans read as false
            // and the strings as null.
            viewModel.AllowLogin = inState.GetBoolean(AllowLoginKey);
            viewModel.IsLoggingIn = inState.GetBoolean(IsLoggingInKey);
            viewModel.Password = inState.GetString(PasswordKey);
            viewModel.Username = inState.GetString(UsernameKey);

            MvxTrace.Trace("LoginViewModelStore.Restore - username: {0}", viewModel.Username);
        }

        public static void Save(this LoginViewModel viewModel, Bundle outState)
        {
            // Save does nothing when it is given no bundle.
            if (outState != null)
            {
                outState.PutBoolean(AllowLoginKey, viewModel.AllowLogin);
                outState.PutBoolean(IsLoggingInKey, viewModel.IsLoggingIn);
                outState.PutString(PasswordKey, viewModel.Password);
                outState.PutString(UsernameKey, viewModel.Username);

                MvxTrace.Trace("LoginViewModelStore.Save - username: {0}", viewModel.Username);
            }
        }
    }
}

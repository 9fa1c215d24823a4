using System;
using System.IO;
using Lantalia.App.Core.ViewModels;
using Lantalia.Host;
using Xunit;
using static Tests.Jobs.Launch;

namespace Tests.Jobs
{
    /// <summary>The licence that must be accepted before the account's locations are shown.</summary>
    [Collection("Mvx")]
    public class EulaTests
    {
        /// <summary>
        /// An account that has accepted only an older licence is shown the licence on sign-in;
        /// rejecting it (and confirming) goes back to the login screen, and accepting it on the
        /// next sign-in records it and goes on to the location.
        /// </summary>
        [Fact]
        public void AnOutdatedLicenceIsShownOnSignInAndRejectingReturnsToLoginWhileAcceptingGoesOn()
        {
            using (var cloud = new CloudServices(seed => seed["comfort"]["account"]["eula"]["AcceptedEulas"][0]["EulaVersion"] = 1))
            {
                var (session, output) = SignIn();
                var eula = Assert.IsType<EulaAcceptRejectViewModel>(session.Screen);
                Assert.EndsWith("/eula?locale=en-EN", eula.EulaUrl);

                session.Run(new StringReader("tap RejectLatestEula\ntap OK\n"));
                Assert.Contains("dialog: Error updating To continue using the app, you must accept the EULA. [OK]", output.ToString());
                Assert.IsType<LoginViewModel>(session.Screen);

                session.Run(new StringReader("tap ValidateUser\ntap AcceptLatestEula\n"));
                Assert.IsType<LocationTabBarControllerViewModel>(session.Screen);
                Assert.True(cloud.Received("POST /emea/api/v1/userAccount/1001/eula -> 201"));
            }
        }

        /// <summary>
        /// After a licence rejected on sign-in, the login screen is free again: the demo can be chosen.
        /// </summary>
        [Fact]
        public void AfterRejectingTheLicenceTheLoginScreenTakesTheDemo()
        {
            using (new CloudServices(seed => seed["comfort"]["account"]["eula"]["AcceptedEulas"][0]["EulaVersion"] = 1))
            {
                var (session, _) = SignIn("tap RejectLatestEula", "tap OK");
                Assert.False(Assert.IsType<LoginViewModel>(session.Screen).IsLoggingIn);

                Run(session, "tap UseDemoData", "back");
                Assert.IsType<LocationTabBarControllerViewModel>(session.Screen);
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Threading;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.Host;
using Xunit;

namespace Tests.Jobs
{
    /// <summary>
    /// The app launched through the host as a user does (a fresh install, then typed lines), and
    /// the wait for what the app does later of its own.
    /// </summary>
    static class Launch
    {
        /// <summary>A fresh install: no sign-in kept by an earlier start in the local store.</summary>
        public static void FreshInstall() =>
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Jallavik.LocalDataStore.LocalDataStoreCore.DatabaseName));

        /// <summary>The app started on a fresh install, then the given lines typed.</summary>
        public static (Session Session, StringWriter Output) Start(params string[] lines)
        {
            FreshInstall();
            var output = new StringWriter();
            var session = Session.Start(output);
            Run(session, lines);
            return (session, output);
        }

        /// <summary>A fresh install started, the demo button pressed and its dialog closed, then the given lines typed.</summary>
        public static (Session Session, StringWriter Output) Demo(params string[] lines) =>
            Start(new[] { "tap UseDemoData", "back" }.Concat(lines).ToArray());

        /// <summary>A fresh install started and the stand-in's seed account signed in, then the given lines typed.</summary>
        public static (Session Session, StringWriter Output) SignIn(params string[] lines) =>
            Start(new[] { "set Username alex@example.com", "set Password Warm-Home-1", "tap ValidateUser" }.Concat(lines).ToArray());

        /// <summary>
        /// The seed account signed in, then on the security tab the stand-in's security account
        /// logged in and the PIN 1234 made (typed, then confirmed).
        /// </summary>
        public static (Session Session, StringWriter Output, SecurityViewModel Security) SecuritySignIn()
        {
            var (session, output) = SignIn("tap SECURITY",
                "set SecurityTab.SecurityLoginModel.Username alex.security", "set SecurityTab.SecurityLoginModel.Password Safe-Home-1",
                "tap SecurityTab.SecurityLoginModel.ValidateUser", "set SecurityTab.SecurityPinModel.Pin 1234");
            var security = Assert.IsType<LocationTabBarControllerViewModel>(session.Screen).SecurityTab;
            Until(session, () => security.SecurityPinModel.PinStatus == PinViewStatus.ConfirmPin);
            Run(session, "set SecurityTab.SecurityPinModel.Pin 1234");
            return (session, output, security);
        }

        public static void Run(Session session, params string[] lines) => session.Run(new StringReader(string.Join("\n", lines)));

        /// <summary>
        /// Lets the app's timers, delayed answers and posted work come in, as a user waits on the
        /// screen, until the state is reached; fails if it is not within a minute.
        /// </summary>
        public static void Until(Session session, Func<bool> done)
        {
            for (var end = DateTime.UtcNow.AddSeconds(60); !done() && DateTime.UtcNow < end; Thread.Sleep(100))
                session.Wait();
            Assert.True(done(), "the app did not reach the state waited for");
        }
    }
}

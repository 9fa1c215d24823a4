using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using Lantalia.Host;
using Xunit;

namespace Tests.Jobs
{
    /// <summary>
    /// The jobs that go to the cloud services outside demo mode, through the real facades and API
    /// wrappers: each test starts the stand-in (stubs/CloudServices) on a free loopback port, points
    /// a copy of the app's configuration asset at it and drives the app through the host.
    /// </summary>
    [Collection("Mvx")]
    public class RealServicesTests
    {
        /// <summary>The app started, once its login screen is up (bounded).</summary>
        static Session StartAtLogin(TextWriter output)
        {
            var session = Session.Start(output);
            // An account signed in by an earlier start is refreshed against a service that is gone: the user logs out.
            for (var i = 0; i < 10 && !(session.Screen is LoginViewModel); i++)
                session.Execute(session.Screen is ErrorRequestViewModel ? "tap ClickedLogout" : "show");
            Assert.IsType<LoginViewModel>(session.Screen);
            return session;
        }

        /// <summary>The left menu's log out: back at the login screen, nothing stored for the next start.</summary>
        static void SignOut(Session session)
        {
            session.Execute("tap LeftMenuViewModel.MenuItems.GroupedList.1.2.ShowSelectedMenuItem");
            Assert.IsType<LoginViewModel>(session.Screen);
        }

        static Session SignIn()
        {
            var session = StartAtLogin(new StringWriter());
            session.Run(new StringReader("set Username alex@example.com\nset Password Warm-Home-1\ntap ValidateUser\n"));
            return session;
        }

        [Fact]
        public void SignInRefusesAWrongPasswordAndTakesTheSeedAccountToItsLocation()
        {
            using (new CloudServices())
            {
                var output = new StringWriter();
                var session = StartAtLogin(output);
                session.Run(new StringReader("set Username alex@example.com\nset Password wrong\ntap ValidateUser\n"));
                Assert.IsType<LoginViewModel>(session.Screen);
                Assert.Contains("dialog: Unable to proceed The email/username or password is incorrect", output.ToString());

                session.Run(new StringReader("tap OK\nset Password Warm-Home-1\ntap ValidateUser\n"));
                var location = Assert.IsType<LocationSingleZoneViewModel>(session.Screen);
                Assert.Equal("2001", location.LocationId);
                Assert.Equal(21.0, location.TargetHeatTemperature);
                SignOut(session);
            }
        }

        [Fact]
        public void ATemperatureSetOnAZoneComesBackFromTheService()
        {
            using (new CloudServices())
            {
                var session = SignIn();
                session.Run(new StringReader("tap SetRoomTemperature\nset TargetHeatTemperature 23.5\ntap PermanentClicked\ntap SaveButtonClicked\nback\ntap ManualLocationRefresh\n"));
                var location = Assert.IsType<LocationSingleZoneViewModel>(session.Screen);
                Assert.Equal(23.5, location.TargetHeatTemperature);
                SignOut(session);
            }
        }

        [Fact]
        public void AScheduleChangeIsSavedToTheService()
        {
            using (var cloud = new CloudServices())
            {
                var session = SignIn();
                session.Run(new StringReader("tap ShowScheduleDetail\ntap ScheduleData.DaysBase.3.SetPoints.1.CellClicked\nset SetUntilTime 09:00\ntap SaveClicked\ntap SaveClicked\n"));
                Assert.IsType<LocationSingleZoneViewModel>(session.Screen);
                lock (cloud.Requests)
                    Assert.Contains("PUT /emea/api/v1/temperatureZone/5001/schedule -> 201", cloud.Requests);
                SignOut(session);
            }
        }

        /// <summary>The stand-in cloud services as a child process, and the app's assets pointed at it.</summary>
        sealed class CloudServices : IDisposable
        {
            readonly Process process;
            readonly string assets = Path.Combine(Path.GetTempPath(), "assets-" + Guid.NewGuid().ToString("N"));
            readonly string shipped = global::Android.Content.Res.AssetManager.Folder;

            /// <summary>The lines the stand-in printed: one a request, with its answer's status.</summary>
            public readonly System.Collections.Generic.List<string> Requests = new System.Collections.Generic.List<string>();

            public CloudServices()
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                var port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                // tests/bin/<Configuration>/<framework>/ -> stubs/CloudServices/bin/<Configuration>/<framework>/
                var build = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
                var dll = Path.Combine(build.Parent.Parent.Parent.Parent.FullName, "stubs", "CloudServices", "bin", build.Parent.Name, build.Name, "CloudServices.dll");
                var listening = new TaskCompletionSource<bool>();
                process = new Process { StartInfo = new ProcessStartInfo("dotnet", $"\"{dll}\" --port {port}") { RedirectStandardOutput = true, UseShellExecute = false } };
                process.OutputDataReceived += (s, e) =>
                {
                    lock (Requests) Requests.Add(e.Data);
                    if (e.Data?.Contains("listening") == true) listening.TrySetResult(true);
                };
                process.Start();
                process.BeginOutputReadLine();
                if (!listening.Task.Wait(TimeSpan.FromSeconds(30)))
                {
                    Dispose();
                    throw new TimeoutException("the cloud services stand-in did not start");
                }

                Directory.CreateDirectory(assets);
                foreach (var file in Directory.GetFiles(shipped))
                    File.WriteAllText(Path.Combine(assets, Path.GetFileName(file)), File.ReadAllText(file).Replace("127.0.0.1:5080", $"127.0.0.1:{port}"));
                global::Android.Content.Res.AssetManager.Folder = assets;
                // A launch is a new process on a phone: the configuration helper is made again from this one.
                typeof(ConfigHelper).GetField("_localInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }

            public void Dispose()
            {
                global::Android.Content.Res.AssetManager.Folder = shipped;
                if (!process.HasExited)
                    process.Kill(true);
                process.WaitForExit(10000);
                process.Dispose();
                if (Directory.Exists(assets))
                    Directory.Delete(assets, true);
            }
        }
    }
}

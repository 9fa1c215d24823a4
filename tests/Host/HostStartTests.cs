using System;
using System.IO;
using Lantalia.App.Core.ViewModels;
using Lantalia.Host;
using Xunit;

namespace Tests.Host
{
    [Collection("Mvx")]
    public class HostStartTests
    {
        /// <summary>
        /// The README's start: the application, the launcher activity, Setup and the app start
        /// (the left menu), which puts up the login screen; `show` prints it and `quit` ends.
        /// </summary>
        [Fact]
        public void TheAppStartsAtTheLoginScreenWithItsStartValues()
        {
            // A fresh install: no sign-in stored from an earlier run (the store is in HOME).
            var home = Path.Combine(Path.GetTempPath(), "host-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            Environment.SetEnvironmentVariable("HOME", home);
            var output = new StringWriter();
            var session = Session.Start(output);
            session.Run(new StringReader("show\nquit\nshow\n"));

            Assert.IsType<LeftMenuViewModel>(session.Loaded[0]);
            var login = Assert.IsType<LoginViewModel>(session.Screen);
            Assert.Null(login.Username);
            Assert.False(login.AllowLogin);
            Assert.False(login.IsDemoClicked);
            var text = output.ToString();
            Assert.DoesNotContain("error:", text);
            Assert.Contains("screen LoginViewModel", text);
            Assert.Single(text.Split('\n'), line => line.StartsWith("  commands:"));
        }
    }
}

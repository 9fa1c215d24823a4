// Stands in for Xamarin.Essentials' Browser and Share: this machine has no browser or share
// sheet, so the request is written to the console, where the host shows the screen.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
        External = 1
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath) => FullPath = fullPath;

        public string FullPath { get; }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }

        public ShareFile File { get; set; }
    }

    public static class Browser
    {
        public static Task<bool> OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine($"[browser] {uri}");
            return Task.FromResult(true);
        }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            Console.WriteLine($"[share] {request.Title}: {request.File?.FullPath}");
            return Task.CompletedTask;
        }
    }
}

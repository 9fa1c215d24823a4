using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Lantalia.App.Core.Helpers;

namespace Tests.Jobs
{
    /// <summary>
    /// The stand-in cloud services (stubs/CloudServices) as a child process on a free loopback port,
    /// seeded from its seed.json (changed first by the given action, if any), and the app's
    /// configuration asset pointed at it until disposed.
    /// </summary>
    sealed class CloudServices : IDisposable
    {
        readonly Process process;
        readonly string assets = Path.Combine(Path.GetTempPath(), "assets-" + Guid.NewGuid().ToString("N"));
        readonly string shipped = global::Android.Content.Res.AssetManager.Folder;

        /// <summary>The lines the stand-in printed: one a request, with its answer's status.</summary>
        public readonly List<string> Requests = new List<string>();

        public CloudServices(Action<JsonNode> seed = null)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // tests/bin/<Configuration>/<framework>/ -> stubs/CloudServices/bin/<Configuration>/<framework>/
            var build = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var folder = Path.Combine(build.Parent.Parent.Parent.Parent.FullName, "stubs", "CloudServices", "bin", build.Parent.Name, build.Name);
            var arguments = $"\"{Path.Combine(folder, "CloudServices.dll")}\" --port {port}";
            Directory.CreateDirectory(assets);
            if (seed != null)
            {
                var node = JsonNode.Parse(File.ReadAllText(Path.Combine(folder, "seed.json")), null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
                seed(node);
                File.WriteAllText(Path.Combine(assets, "seed"), node.ToJsonString());
                arguments += $" --seed \"{Path.Combine(assets, "seed")}\"";
            }
            var listening = new TaskCompletionSource<bool>();
            process = new Process { StartInfo = new ProcessStartInfo("dotnet", arguments) { RedirectStandardOutput = true, UseShellExecute = false } };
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

            foreach (var file in Directory.GetFiles(shipped))
                File.WriteAllText(Path.Combine(assets, Path.GetFileName(file)), File.ReadAllText(file).Replace("127.0.0.1:5080", $"127.0.0.1:{port}"));
            global::Android.Content.Res.AssetManager.Folder = assets;
            // A launch is a new process on a phone: the configuration helper is made again from this one.
            typeof(ConfigHelper).GetField("_localInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// True when the stand-in printed the request line (e.g. "PUT /path -> 201"); it prints after
        /// answering, so the line is waited for (bounded).
        /// </summary>
        public bool Received(string line)
        {
            for (var i = 0; i < 600; i++, System.Threading.Thread.Sleep(50))
                lock (Requests)
                    if (Requests.Contains(line))
                        return true;
            return false;
        }

        /// <summary>
        /// Ends the stand-in while the app's configuration still points at its port, so that the
        /// services can't be reached whatever else runs on the machine.
        /// </summary>
        public void Stop()
        {
            if (!process.HasExited)
                process.Kill(true);
            process.WaitForExit(10000);
        }

        public void Dispose()
        {
            global::Android.Content.Res.AssetManager.Folder = shipped;
            Stop();
            process.Dispose();
            if (Directory.Exists(assets))
                Directory.Delete(assets, true);
        }
    }
}

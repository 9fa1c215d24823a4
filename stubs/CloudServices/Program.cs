// Stand-in for the app's cloud services: one loopback server (127.0.0.1, --port N, default 5080)
// for the sign-in service, the comfort web API, the security API, the status API and the weather
// service. State sits in memory, seeded from seed.json (or --seed FILE).
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace CloudServices
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = 5080;
            var seedPath = Path.Combine(AppContext.BaseDirectory, "seed.json");
            for (var i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--seed") seedPath = args[i + 1];
            }

            var state = new State(File.ReadAllText(seedPath));
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            var app = builder.Build();
            app.Use(async (context, next) =>
            {
                await next();
                Console.WriteLine($"{context.Request.Method} {context.Request.Path}{context.Request.QueryString} -> {context.Response.StatusCode}");
            });

            SignInService.Map(app, state);
            ComfortApi.Map(app, state);
            SecurityApi.Map(app, state);
            StatusApi.Map(app, state);
            WeatherService.Map(app, state);

            Console.WriteLine($"Cloud services stand-in listening on http://127.0.0.1:{port}/");
            app.Run();
        }
    }
}

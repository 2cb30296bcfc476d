// Stand-in for the two servers the back end talks to, which can't be had here:
// - the provincial platform of MiraVio.LanvoRaControl2018 (PlatformStandIn.cs), at
//   /platform/query and /platform/write;
// - the supervising web service of ZalriRel.NhInterfaceV301 (SupervisorStandIn.cs), at /nh.
// Both answer from the files of data/ and from what their clients have sent them.
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace StandIns
{
    public static class StandIn
    {
        /// <summary>
        /// Starts both stand-ins on the given address, e.g. http://127.0.0.1:0 for a free port;
        /// the bound address is then in the Urls of the returned application.
        /// </summary>
        public static WebApplication Start(string url)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            WebApplication app = builder.Build();
            app.Urls.Add(url);
            PlatformStandIn platform = new PlatformStandIn(app.Configuration.GetSection("Platform"));
            app.MapPost("/platform/query", platform.Handle);
            app.MapPost("/platform/write", platform.Handle);
            SupervisorStandIn supervisor = new SupervisorStandIn();
            app.MapPost("/nh", supervisor.Handle);
            app.Start();
            return app;
        }

        public static void Main(string[] args)
        {
            WebApplication app = Start(args.Length > 0 ? args[0] : "http://127.0.0.1:5080");
            Console.WriteLine("Stand-ins listening on " + string.Join(", ", app.Urls));
            app.WaitForShutdown();
        }
    }
}

// Stand-in for the Dynamix CMS's admin handler, which no registry serves: a small HTTP server on
// loopback that answers the admin client's requests (shared PROTOCOL.md) from its own in-memory
// site. It serves no site pages.
//
//   mono DynamixCms.exe --port 8080 [--platform PHP|ASP.NET] [--username admin] [--password admin]
//                       [--version 1.0.0.0] [--title "Dynamix Site"]
using System;
using System.Collections.Generic;

namespace DynamixCms
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var settings = new Dictionary<string, string>
            {
                { "--port", "8080" }, { "--platform", "PHP" }, { "--username", "admin" },
                { "--password", "admin" }, { "--version", "1.0.0.0" }, { "--title", "Dynamix Site" }
            };
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (!settings.ContainsKey(args[i]))
                {
                    Console.Error.WriteLine("Unknown setting " + args[i]);
                    return 1;
                }
                settings[args[i]] = args[i + 1];
            }
            var site = new CmsSite(settings["--platform"], settings["--username"], settings["--password"], settings["--version"], settings["--title"]);
            using (var server = new CmsServer(site, int.Parse(settings["--port"])))
            {
                server.Start();
                Console.WriteLine("Dynamix CMS stand-in on " + server.SiteUrl + " (" + settings["--platform"] + "); press Enter to stop.");
                Console.ReadLine();
            }
            return 0;
        }
    }
}

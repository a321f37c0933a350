// Stand-in for the V2Ray core, an outside program that cannot be had here. It reads the config
// file given after -config, prints the inbounds and outbounds it found, and runs until stopped.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace V2RayCore
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var index = Array.IndexOf(args, "-config");
            if (index < 0 || index + 1 >= args.Length || !File.Exists(args[index + 1]))
            {
                Console.Error.WriteLine("usage: v2ray -config <file>");
                return 1;
            }
            var config = JObject.Parse(File.ReadAllText(args[index + 1]));
            var inbounds = config["inbounds"]?.Select(i => $"{i["protocol"]} {i["listen"]}:{i["port"]}");
            var outbounds = config["outbounds"]?.Select(o => (string) o["protocol"]);
            Console.WriteLine($"V2Ray started; inbound: {string.Join(", ", inbounds ?? new string[0])}; " +
                              $"outbound: {string.Join(", ", outbounds ?? new string[0])}");
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

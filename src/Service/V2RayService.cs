/*
 * Runs a V2Ray session. It holds the V2Ray process runner, a second process runner, a VpnService
 * and a thread field, plus a lock object and a cancellation source for host resolution. Only this
 * class can set Alive; other code only reads it.
 */
using System;
using System.Windows;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.UI.Tab;
using NorbeRo.UI.Window;
using NorbeRo.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using File = System.IO.File;
using Path = System.IO.Path;
using System.Threading;
using NorbeRo.Utils.Wifi;
using System.Text.RegularExpressions;
using NorbeRo.UI.Dialog;

namespace NorbeRo.Service
{
    public partial class V2RayService : IDisposable
    {
        public static bool Alive { get; private set; }

        private ProcessRunner _v2RayProcess;

        private ProcessRunner _processRunner;

        private VpnService _vpnService;

        private Thread _vpnThread;

        private object _processLock = new object();

        private CancellationTokenSource _hostResolverToken;


        private static bool _stopping;


        /// <summary>
        /// Same pattern as in SshService; for example, "IP:Port host:443 7d" captures "7".
        /// </summary>
        private static readonly Regex DateRegex = new Regex(@"^IP:Port\s+.*?\s+(\d+)d.*");
        private bool _processExit;
        private string errorProcessMessage;

        /// <summary>
        /// Starts the V2Ray core with the profile's config; while the core runs, a call stops it.
        /// json is the config written, or null when the call stopped the core.
        /// </summary>
        public void StartService(V2RayModel profile, out string json)
        {
            lock (_processLock)
            {
                if (Alive)
                {
                    json = null;
                    StopService();
                    return;
                }

                json = BuildConfig(profile, Settings.Default.V2RaySocksPort);
                var configPath = Path.Combine(Path.GetDirectoryName(Settings.Default.DatabasePath), "v2ray_config.json");
                File.WriteAllText(configPath, json);
                _processExit = false;
                var process = new ProcessRunner(Settings.Default.V2RayCorePath, $"-config \"{configPath}\"");
                process.OutputReceived += line => errorProcessMessage = line;
                process.Exited += () =>
                {
                    _processExit = true;
                    if (_v2RayProcess == process) Alive = false;
                };
                _v2RayProcess = process;
                process.Start();
                Alive = !_processExit;
            }
        }

        public void StopService()
        {
            lock (_processLock)
            {
                _stopping = true;
                _v2RayProcess?.Dispose();
                _v2RayProcess = null;
                Alive = false;
                _stopping = false;
            }
        }

        public void Dispose() => StopService();

        /// <summary>
        /// The V2Ray client config: a socks inbound on 127.0.0.1:socksPort and one outbound for the
        /// profile's protocol, transport, TLS or REALITY and mux.
        /// </summary>
        public static string BuildConfig(V2RayModel p, int socksPort)
        {
            var protocol = (p.Protocol ?? "vmess").ToLowerInvariant();
            if (protocol == "ss") protocol = "shadowsocks";
            var server = new JObject {["address"] = p.Hostname, ["port"] = p.Port};
            JObject settings;
            switch (protocol)
            {
                case "vmess":
                    server["users"] = new JArray(new JObject
                        {["id"] = p.UserId, ["alterId"] = p.AlterId, ["security"] = p.EncryptMethod ?? "auto"});
                    settings = new JObject {["vnext"] = new JArray(server)};
                    break;
                case "vless":
                    server["users"] = new JArray(new JObject
                        {["id"] = p.UserId, ["encryption"] = p.EncryptMethod ?? "none", ["flow"] = p.Flow ?? ""});
                    settings = new JObject {["vnext"] = new JArray(server)};
                    break;
                case "trojan":
                    server["password"] = p.Password;
                    settings = new JObject {["servers"] = new JArray(server)};
                    break;
                case "shadowsocks":
                    server["method"] = p.EncryptMethod;
                    server["password"] = p.Password;
                    settings = new JObject {["servers"] = new JArray(server)};
                    break;
                case "socks":
                    if (!string.IsNullOrEmpty(p.UserId))
                        server["users"] = new JArray(new JObject {["user"] = p.UserId, ["pass"] = p.Password});
                    settings = new JObject {["servers"] = new JArray(server)};
                    break;
                default:
                    throw new NotSupportedException("Unknown protocol: " + p.Protocol);
            }

            var network = string.IsNullOrEmpty(p.TransferProtocol) ? "tcp" : p.TransferProtocol.ToLowerInvariant();
            var stream = new JObject {["network"] = network};
            switch (network)
            {
                case "ws":
                    stream["wsSettings"] = new JObject {["path"] = p.Path ?? "/", ["headers"] = new JObject {["Host"] = p.Host ?? ""}};
                    break;
                case "h2":
                case "http":
                    stream["httpSettings"] = new JObject
                        {["host"] = new JArray(Split(p.Host)), ["path"] = p.Path ?? "/"};
                    break;
                case "grpc":
                    stream["grpcSettings"] = new JObject {["serviceName"] = p.Path ?? ""};
                    break;
                case "quic":
                    stream["quicSettings"] = new JObject
                    {
                        ["security"] = p.QuicSecure ?? "none", ["key"] = p.QuicSecret ?? "",
                        ["header"] = new JObject {["type"] = p.FakeType ?? "none"}
                    };
                    break;
                case "kcp":
                    stream["kcpSettings"] = new JObject {["header"] = new JObject {["type"] = p.FakeType ?? "none"}};
                    break;
                default:
                    if (p.FakeType == "http")
                        stream["tcpSettings"] = new JObject
                        {
                            ["header"] = new JObject
                            {
                                ["type"] = "http",
                                ["request"] = new JObject
                                {
                                    ["path"] = new JArray(p.Path ?? "/"),
                                    ["headers"] = new JObject {["Host"] = new JArray(Split(p.Host))}
                                }
                            }
                        };
                    break;
            }

            var security = (p.TlsType ?? "").ToLowerInvariant();
            var serverName = string.IsNullOrEmpty(p.SNI) ? (string.IsNullOrEmpty(p.Host) ? p.Hostname : p.Host) : p.SNI;
            if (security == "tls")
            {
                stream["security"] = "tls";
                var tls = new JObject {["serverName"] = serverName};
                if (!string.IsNullOrEmpty(p.Alpn)) tls["alpn"] = new JArray(Split(p.Alpn));
                if (!string.IsNullOrEmpty(p.FingerPrint)) tls["fingerprint"] = p.FingerPrint;
                stream["tlsSettings"] = tls;
            }
            else if (security == "reality")
            {
                stream["security"] = "reality";
                stream["realitySettings"] = new JObject
                {
                    ["serverName"] = serverName, ["fingerprint"] = p.FingerPrint ?? "chrome", ["publicKey"] = p.PubKey,
                    ["shortId"] = p.ShortId ?? "", ["spiderX"] = p.SpiderX ?? ""
                };
            }

            var config = new JObject
            {
                ["log"] = new JObject {["loglevel"] = "warning"},
                ["inbounds"] = new JArray(new JObject
                {
                    ["tag"] = "socks", ["listen"] = "127.0.0.1", ["port"] = socksPort, ["protocol"] = "socks",
                    ["settings"] = new JObject {["udp"] = true}
                }),
                ["outbounds"] = new JArray(new JObject
                {
                    ["tag"] = "proxy", ["protocol"] = protocol, ["settings"] = settings, ["streamSettings"] = stream,
                    ["mux"] = new JObject {["enabled"] = p.UseMux}
                }, new JObject {["tag"] = "direct", ["protocol"] = "freedom"})
            };
            return config.ToString();
        }

        private static string[] Split(string list) =>
            (list ?? "").Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
    }
}

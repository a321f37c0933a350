/*
 * Tests V2RayService, CoreService and ShareLink. The service tests join the "db" collection, so
 * they run one after another on the shared database and take turns with the static Alive flag and
 * Settings.Default.V2RayCorePath, which each test sets itself. Config tests parse BuildConfig's
 * JSON and check its first outbound. The connect test runs a real core process and expects a
 * second StartService call to stop it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.Service;
using NorbeRo.Utils;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NorbeRo.Tests
{
    [Collection("db")]
    public class V2RayServiceTests
    {
        /// <summary>
        /// The 1080 argument does not matter here, since these tests read only the first element of
        /// outbounds.
        /// </summary>
        private static JObject Outbound(V2RayModel p) =>
            (JObject) JObject.Parse(V2RayService.BuildConfig(p, 1080))["outbounds"][0];

        [Fact]
        public void ConnectStartsTheCoreWithTheProfilesConfigAndSecondCallStops()
        {
            // The core is looked up beside the test binaries, and the program there must keep
            // running, as the half-second wait below checks.
            Settings.Default.V2RayCorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "v2ray.exe");
            var saved = V2RayProfileTests.Add("connect");
            var profile = Defaults.DbContext.V2RayModels.Find(saved.Id);
            var service = new V2RayService();
            try
            {
                service.StartService(profile, out var json);
                Assert.True(V2RayService.Alive);
                // The config is written as v2ray_config.json in the database's folder, and the
                // text returned through the out parameter must match the file exactly.
                var written = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Settings.Default.DatabasePath), "v2ray_config.json"));
                Assert.Equal(json, written);
                var server = JObject.Parse(written)["outbounds"][0]["settings"]["vnext"][0];
                Assert.Equal("example.org", (string) server["address"]);
                Assert.Equal(profile.UserId, (string) server["users"][0]["id"]);
                // Waiting half a second catches a core that starts and then exits at once, for
                // example on a config it rejects.
                Thread.Sleep(500);
                Assert.True(V2RayService.Alive);

                service.StartService(profile, out json);
                // On a service whose core is running, StartService acts as a toggle: it stops the
                // core, returns null JSON and clears Alive.
                Assert.Null(json);
                Assert.False(V2RayService.Alive);
            }
            finally
            {
                // Dispose runs in finally, so the service is released even when an assertion above
                // fails.
                service.Dispose();
            }
        }

        [Fact]
        public void CoreThatCannotRunLeavesAliveFalse()
        {
            Settings.Default.V2RayCorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "missing-core.exe");
            var service = new V2RayService();
            // Any exception type is accepted, because what matters is that a failed start must not
            // leave Alive set.
            Assert.ThrowsAny<Exception>(() => service.StartService(new V2RayModel {Hostname = "h", Port = 1}, out _));
            Assert.False(V2RayService.Alive);
        }

        [Fact]
        public void ConfigFollowsProtocol()
        {
            var trojan = Outbound(new V2RayModel {Protocol = "trojan", Hostname = "h", Port = 1, Password = "pw"});
            Assert.Equal("pw", (string) trojan["settings"]["servers"][0]["password"]);
            var ss = Outbound(new V2RayModel {Protocol = "ss", Hostname = "h", Port = 1, EncryptMethod = "aes-128-gcm"});
            Assert.Equal("shadowsocks", (string) ss["protocol"]);
            var vless = Outbound(new V2RayModel {Protocol = "vless", Hostname = "h", Port = 1, UserId = "id"});
            Assert.Equal("none", (string) vless["settings"]["vnext"][0]["users"][0]["encryption"]);
            Assert.Throws<NotSupportedException>(() => Outbound(new V2RayModel {Protocol = "bogus"}));
        }

        [Fact]
        public void ConfigFollowsTransportAndTls()
        {
            // With ws and tls, Path becomes wsSettings.path and Host becomes the TLS serverName;
            // UseMux is set but not checked.
            var ws = Outbound(new V2RayModel {Hostname = "h", Port = 1, TransferProtocol = "ws", Host = "cdn", Path = "/p",
                TlsType = "tls", UseMux = true})["streamSettings"];
            Assert.Equal("/p", (string) ws["wsSettings"]["path"]);
            Assert.Equal("cdn", (string) ws["tlsSettings"]["serverName"]);
            var tcp = Outbound(new V2RayModel {Hostname = "h", Port = 1, FakeType = "http", Host = "a,b"})["streamSettings"];
            // With the fake http header, the Host value "a,b" gives two Host entries.
            Assert.Equal(2, tcp["tcpSettings"]["header"]["request"]["headers"]["Host"].Count());
            // Without TlsType no security key is written, and indexing a missing key on a JObject
            // returns null.
            Assert.Null(tcp["security"]);
        }
    }

    public class CoreServiceTests
    {
        [Fact]
        public void SettingIsAliveRaisesStaticPropertyChanged()
        {
            string changed = null;
            // WPF binds to static properties through an event named StaticPropertyChanged, which
            // setting IsAlive must raise with the property's name.
            CoreService.StaticPropertyChanged += (_, e) => changed = e.PropertyName;
            CoreService.IsAlive = true;
            Assert.Equal(nameof(CoreService.IsAlive), changed);
            Assert.True(CoreService.IsAlive);
            // Resets the static flag so later tests start from false.
            CoreService.IsAlive = false;
        }
    }

    public class ShareLinkTests
    {
        [Fact]
        public void VmessLinkCarriesTheProfileAsBase64Json()
        {
            var link = ShareLink.FromProfile(new V2RayModel {Protocol = "vmess", Remark = "r", Hostname = "h", Port = 443, UserId = "id"});
            Assert.StartsWith("vmess://", link);
            var body = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(link.Substring(8))));
            Assert.Equal("h", (string) body["add"]);
            Assert.Equal("443", (string) body["port"]);
            Assert.Equal("id", (string) body["id"]);
        }

        [Fact]
        public void OtherProtocolsUseUserAtHostWithQuery()
        {
            // The path goes into the query and the remark into the fragment, both percent-encoded:
            // "/p" becomes %2Fp and "my r" becomes my%20r.
            Assert.Equal("vless://id@h:1?type=ws&path=%2Fp#my%20r",
                ShareLink.FromProfile(new V2RayModel {Protocol = "vless", Remark = "my r", Hostname = "h", Port = 1, UserId = "id",
                    TransferProtocol = "ws", Path = "/p"}));
            // For ss, the part before @ is Base64 of method:password, here of "m:pw".
            Assert.StartsWith("ss://" + Convert.ToBase64String(Encoding.UTF8.GetBytes("m:pw")) + "@h:1",
                ShareLink.FromProfile(new V2RayModel {Protocol = "ss", Hostname = "h", Port = 1, EncryptMethod = "m", Password = "pw"}));
        }
    }
}

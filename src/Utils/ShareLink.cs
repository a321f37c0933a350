/*
 * The share link of a V2Ray profile, in the URI forms V2Ray clients import: vmess:// with a
 * base64 JSON body, and vless://, trojan:// and ss:// with the settings as query parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorbeRo.Model;
using Newtonsoft.Json;

namespace NorbeRo.Utils
{
    public static class ShareLink
    {
        public static string FromProfile(V2RayModel p)
        {
            // A null protocol counts as vmess, and matching ignores case.
            var protocol = (p.Protocol ?? "vmess").ToLowerInvariant();
            if (protocol == "vmess")
            {
                var body = new Dictionary<string, string>
                {
                    ["v"] = "2", ["ps"] = p.Remark, ["add"] = p.Hostname, ["port"] = p.Port.ToString(),
                    ["id"] = p.UserId, ["aid"] = p.AlterId.ToString(), ["scy"] = p.EncryptMethod,
                    ["net"] = p.TransferProtocol, ["type"] = p.FakeType, ["host"] = p.Host, ["path"] = p.Path,
                    ["tls"] = p.TlsType, ["sni"] = p.SNI, ["alpn"] = p.Alpn, ["fp"] = p.FingerPrint
                };
                // Standard base64 of the UTF-8 JSON; null fields are written as JSON null.
                return "vmess://" + Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body)));
            }

            string user;
            if (protocol == "shadowsocks" || protocol == "ss")
            {
                protocol = "ss";
                // The user part is the base64 of method:password, and both ss and shadowsocks give
                // the ss scheme.
                user = Convert.ToBase64String(Encoding.UTF8.GetBytes(p.EncryptMethod + ":" + p.Password));
            }
            else
                user = Uri.EscapeDataString((protocol == "trojan" ? p.Password : p.UserId) ?? "");

            var query = new Dictionary<string, string>
            {
                ["type"] = p.TransferProtocol, ["encryption"] = protocol == "vless" ? p.EncryptMethod : null,
                ["flow"] = p.Flow, ["security"] = p.TlsType, ["sni"] = p.SNI, ["alpn"] = p.Alpn, ["fp"] = p.FingerPrint,
                ["pbk"] = p.PubKey, ["sid"] = p.ShortId, ["spx"] = p.SpiderX, ["host"] = p.Host, ["path"] = p.Path,
                ["headerType"] = p.FakeType
            };
            // Keys with null or empty values are left out, and each remaining value is escaped.
            var parameters = string.Join("&", query.Where(q => !string.IsNullOrEmpty(q.Value))
                .Select(q => q.Key + "=" + Uri.EscapeDataString(q.Value)));
            return $"{protocol}://{user}@{p.Hostname}:{p.Port}" + (parameters == "" ? "" : "?" + parameters) +
                   "#" + Uri.EscapeDataString(p.Remark ?? "");
        }
    }
}

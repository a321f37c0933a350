/*
 * Local TCP proxy that relays client connections using payload, SNI and response settings. A
 * TcpListener accepts clients. ProxyHandler threads, kept in _proxyHandlers, each hold a client
 * TcpClient, a server TcpClient and the parsed HttpData, and reach the server's settings through
 * their parent. Three static StringRotator instances, for payload, SNI and response, are shared by
 * every ProxyServer.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Contexts;
using MaterialDesignThemes.Wpf;
using NorbeRo.Model;
using NorbeRo.Properties;
using NorbeRo.UI.Tab;
using NorbeRo.UI.Window;
using NorbeRo.Utils;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using ThreadState = System.Threading.ThreadState;

namespace NorbeRo.Service
{
    public partial class ProxyServer : IDisposable
    {
        public static bool Alive { get; set; }

        private TcpListener _serverSocket;
        
        
        private int _sendBuff;
        private int _recvBuff;
        private string _sni;
        private string _ssl_version;
        private string _rr_manual;
        private string _aPayload;
        private int _rr_mode;

        private List<ProxyHandler> _proxyHandlers;

        private bool _useProxy;
        private bool _useSsl;
        private bool _isPayloadLocked;
        private bool _isRrLocked;
        private bool _isSniLocked;

        private static bool _stopping;
        
        
        /// <summary>
        /// Static readonly: each rotator is set once per process and shared by all servers and
        /// handlers.
        /// </summary>
        private static readonly StringRotator PayloadRotator;
        private static readonly StringRotator SniRotator;
        private static readonly StringRotator ResponseRotator;
        public IPEndPoint ListenAddress { get; set; }
        /// <summary>
        /// Getter-only, so it can be assigned only during construction.
        /// </summary>
        public string ProxyHost { get; }
        public partial struct HttpData : IDisposable
        {
            /// <summary>
            /// HttpData is a struct, so each handler's _httpData is its own copy.
            /// </summary>
            public string Method;
            public string Protocol;
            public string Host;
            public int Port;
            public string Url;
            public string Header;

            public void Dispose()
            {
                Header = null;
            }
        }


        private ProxyModel _proxyData;

        private class ProxyHandler : BaseThread
        {
            public ProxyHandler(ProxyServer parent)
            {
                _parent = parent;
            }

            private TcpClient _client;
            private TcpClient _server;

            private string _socketHost;
            private int _socketPort;
            
            /// <summary>
            /// Together these form CRLF, the HTTP line terminator used when splitting or building
            /// request lines.
            /// </summary>
            private const string CR = "\r";
            private const string LF = "\n";
            private const string CRLF = CR + LF;
            
            /// <summary>
            /// Set in the constructor, giving each handler access to its server's settings and
            /// rotators.
            /// </summary>
            private readonly ProxyServer _parent;

            private HttpData _httpData;
        }

        private class StringRotator
        {
            private int[] _integers;
        }

        private IPEndPoint _proxyEndPoint;

        public void Dispose()
        {
            _serverSocket?.Stop();
            _proxyHandlers?.Clear();
            Alive = false;
        }
    }
}

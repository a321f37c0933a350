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
    }
}

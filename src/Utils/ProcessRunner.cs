/*
 * Runs one outside program with redirected output and tells when it exits.
 */
using System;
using System.Diagnostics;

namespace NorbeRo.Utils
{
    public class ProcessRunner : IDisposable
    {
        private readonly Process _process;

        public event Action<string> OutputReceived;
        public event Action Exited;

        /// <summary>
        /// Only prepares the process; nothing runs until Start is called.
        /// </summary>
        public ProcessRunner(string fileName, string arguments)
        {
            // Redirection needs UseShellExecute off, and Exited fires only with
            // EnableRaisingEvents on.
            _process = new Process
            {
                StartInfo = new ProcessStartInfo(fileName, arguments)
                {
                    UseShellExecute = false, CreateNoWindow = true,
                    RedirectStandardOutput = true, RedirectStandardError = true
                },
                EnableRaisingEvents = true
            };
            // Standard output and standard error both go to OutputReceived, on threads other than
            // the UI thread; the null line that ends each stream is dropped.
            _process.OutputDataReceived += (s, e) => { if (e.Data != null) OutputReceived?.Invoke(e.Data); };
            _process.ErrorDataReceived += (s, e) => { if (e.Data != null) OutputReceived?.Invoke(e.Data); };
            // Also fires after Stop kills the process.
            _process.Exited += (s, e) =>
            {
                IsRunning = false;
                Exited?.Invoke();
            };
        }

        public bool IsRunning { get; private set; }

        public void Start()
        {
            // If starting throws, IsRunning stays false.
            _process.Start();
            IsRunning = true;
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
        }

        public void Stop()
        {
            if (IsRunning && !_process.HasExited)
            {
                _process.Kill();
                // Waiting lets the process finish exiting before Dispose releases it.
                _process.WaitForExit();
            }
            IsRunning = false;
        }

        /// <summary>
        /// Stops the process before releasing it, so disposing a running runner ends its process.
        /// </summary>
        public void Dispose()
        {
            Stop();
            _process.Dispose();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace KNmLicesBD.Tests
{
    /// <summary>
    /// Runs the stand-in application server (stubs/AppServer, built before the tests) under mono
    /// on a free loopback port, and keeps the lines it prints.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public const string Name = "KNmLicesWCF";
        public readonly int Port;
        readonly List<string> lines = new List<string>();
        Process process;

        public StandIn()
        {
            // Binding to port 0 lets the system choose a free port. The listener is stopped at
            // once so the child process can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Start();
        }

        public string Address
        {
            get { return "127.0.0.1:" + Port; }
        }

        public void Start()
        {
            DirectoryInfo build = new DirectoryInfo(AppContext.BaseDirectory);
            DirectoryInfo root = build;
            // Walks up from the test build folder to the folder that holds KNmLicesBD.slnx. The
            // AppServer path reuses the name of the build folder's parent.
            while (!File.Exists(Path.Combine(root.FullName, "KNmLicesBD.slnx")))
                root = root.Parent;
            string exe = Path.Combine(root.FullName, "stubs", "AppServer", "bin", build.Parent.Name, "net48", "AppServer.exe");
            TaskCompletionSource<bool> listening = new TaskCompletionSource<bool>();
            process = new Process { StartInfo = new ProcessStartInfo("mono", exe + " " + Port + " " + Name) { RedirectStandardOutput = true } };
            process.OutputDataReceived += (sender, e) =>
            {
                // A null Data marks the end of the output stream.
                if (e.Data == null)
                    return;
                lock (lines)
                    lines.Add(e.Data);
                if (e.Data.StartsWith("Listening"))
                    listening.TrySetResult(true);
            };
            process.Start();
            process.BeginOutputReadLine();
            // Throws if no Listening line arrives within 60 seconds.
            if (!listening.Task.Wait(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("the stand-in application server did not start");
        }

        /// <summary>Waits a little for a line the stand-in printed, since its output is read as it comes.</summary>
        public bool Printed(string line)
        {
            // Polls up to 50 times, 100 ms apart, about five seconds in all, before giving up.
            for (int i = 0; i < 50; i++)
            {
                lock (lines)
                    if (lines.Contains(line))
                        return true;
                Thread.Sleep(100);
            }
            return false;
        }

        public void Stop()
        {
            process.Kill();
            process.WaitForExit();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}

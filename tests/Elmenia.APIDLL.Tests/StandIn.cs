using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Elmenia.Registry;

namespace Elmenia.APIDLL.Tests
{
    /// <summary>
    /// Runs the stand-in Elmenia API server (stubs/ElmeniaApiServer) on a free loopback port with the tests' tenant,
    /// and points the settings store at it until Dispose.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public const string Tenant = "test-tenant";
        public const string Auth = "test-auth";

        /// <summary>
        /// Taken before PointAt writes the address, so Dispose restores the files as they were.
        /// </summary>
        private readonly SettingsSnapshot settings = new SettingsSnapshot();
        private readonly StringBuilder output = new StringBuilder();
        private readonly Process process;

        public int Port { get; }

        public StandIn()
        {
            // The port is released again before the server binds it.
            Port = FreePort();
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ElmeniaApiServer.dll"));
            start.ArgumentList.Add(Port.ToString());
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "tenant.xml"));
            process = Process.Start(start);
            // Subscribed before BeginOutputReadLine, so no line is lost.
            process.OutputDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
            process.BeginOutputReadLine();
            // Requests sent before the server listens would fail.
            WaitFor("Listening on");
            PointAt("127.0.0.1:" + Port);
        }

        /// <summary>
        /// A loopback port that nothing listens on.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Stores the server address that new ElmeniaAPIDLL instances read.
        /// </summary>
        public static void PointAt(string website)
        {
            RegistryAccess.SetStringRegistryValue("Protocol", "http://", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
            RegistryAccess.SetStringRegistryValue("Website", website, "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
        }

        /// <summary>
        /// The last request the server printed for an action: its request line and body.
        /// </summary>
        public string Request(string actionName)
        {
            // Waits up to 10 seconds for the action to be printed.
            string text = WaitFor("<ActionName>" + actionName + "</ActionName>");
            // The last occurrence, so a repeated action gives its latest request.
            int end = text.LastIndexOf("<ActionName>" + actionName + "</ActionName>");
            // If no "\nPOST " comes before, -1 + 1 gives 0, the start of the output. The + 1 skips
            // the newline.
            int begin = text.LastIndexOf("\nPOST ", end) + 1;
            // The request ends where the next one starts, or at the end of the output.
            int next = text.IndexOf("\nPOST ", end);
            return next < 0 ? text.Substring(begin) : text.Substring(begin, next - begin);
        }

        /// <summary>
        /// Whether the server printed a request for an action.
        /// </summary>
        public bool Received(string actionName)
        {
            // Output is appended on the process reader's thread, hence the lock here and in
            // WaitFor.
            lock (output)
            {
                return output.ToString().Contains("<ActionName>" + actionName + "</ActionName>");
            }
        }

        private string WaitFor(string text)
        {
            // 200 tries 50 ms apart give up after 10 seconds.
            for (int i = 0; i < 200; i++)
            {
                lock (output)
                {
                    if (output.ToString().Contains(text))
                    {
                        return output.ToString();
                    }
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("The stand-in server printed no '" + text + "':\n" + output);
        }

        public void Dispose()
        {
            // The process is gone before the settings files are restored.
            process.Kill();
            process.WaitForExit();
            process.Dispose();
            settings.Dispose();
        }
    }
}

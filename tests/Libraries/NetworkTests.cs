/*
 * Tests the TCP connection and listener classes over loopback and tests the FTP helper against a
 * local server. The TCP test wires the listener's OnClientConnected to a server-side TCPConnection
 * that feeds a queue, so bytes sent by the client are read back on the test thread within a
 * deadline. The dispose test compiles a small program at run time and runs it under mono, so an
 * exception on a pool thread ends that process and shows in its exit code. The FTP test needs a
 * server on the port named by FTP_PORT, or on 2121.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Rensato.Jaltetia.Common.Lib.Network.Ftp;
using Rensato.Jaltetia.Common.Lib.Network.Tcp;
using Xunit;

namespace Rensato.Tests.Libraries
{
    public class NetworkTests
    {
        private static int FreePort()
        {
            // Port 0 lets the system pick a free port; the probe is stopped so the test can bind
            // that port next.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void BytesSentOverATcpConnectionArriveThroughOnReceived()
        {
            int port = FreePort();
            // Filled on the receive callback's thread and drained on the test thread.
            var received = new BlockingCollection<byte[]>();
            TCPConnection serverSide = null;
            using (var listener = new TCPListener())
            using (var client = new TCPConnection())
            {
                listener.OnClientConnected += (s, e) =>
                {
                    // Made for each accepted socket; OnReceived is hooked before receiving starts,
                    // so a handler is in place before any data arrives.
                    serverSide = new TCPConnection();
                    serverSide.OnReceived += (c, data) => received.Add(data);
                    serverSide.SetSocket(e.ClientSocket);
                    serverSide.StartReceiving();
                };
                listener.AllowDuplicatedControllerIP = true;
                listener.StartListening("127.0.0.1", port);

                client.Connect("127.0.0.1", port);
                client.StartReceiving();
                client.Send(Encoding.ASCII.GetBytes("hello"));
                client.Send(Encoding.ASCII.GetBytes(" door"));

                var text = new StringBuilder();
                var deadline = DateTime.Now.AddSeconds(10);
                // TCP may split or join the two sends, so chunks are joined until all ten
                // characters of "hello door" arrive. Each wait is whatever is left of ten seconds,
                // clamped to zero because TryTake refuses negative timeouts other than infinite;
                // on timeout TryTake returns false and the assert shows what arrived.
                while (text.Length < 10 && received.TryTake(out var chunk, deadline - DateTime.Now > TimeSpan.Zero ? deadline - DateTime.Now : TimeSpan.Zero))
                    text.Append(Encoding.ASCII.GetString(chunk));

                Assert.Equal("hello door", text.ToString());
                // Ends the first session before the second connection.
                serverSide?.Dispose();

                // A session that has ended leaves the listener's sockets at the next accept.
                var accepted = new System.Threading.ManualResetEventSlim();
                // Both handlers stay attached, so this accept also builds a new serverSide.
                listener.OnClientConnected += (s, e) => accepted.Set();
                using (new TcpClient("127.0.0.1", port))
                {
                    Assert.True(accepted.Wait(10000));
                    // Reads the listener's private map by reflection: one entry means only the new
                    // client's socket is kept and the ended session's socket was dropped.
                    var sockets = (System.Collections.IDictionary)typeof(TCPListener).GetField("_clientSocketMap", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(listener);
                    Assert.Equal(1, sockets.Count);
                    // Disposes the serverSide that the second accept made.
                    serverSide?.Dispose();
                }
            }
        }

        [Fact]
        public void DisposingAListenerThatAcceptedAClientLeavesTheProcessRunning()
        {
            // The test host forgives exceptions thrown on pool threads, so the listener runs in a
            // process of its own, thirty times as the fault shows in some runs only: listen,
            // accept one client, Dispose while it is connected, wait a moment.
            string library = typeof(TCPListener).Assembly.Location;
            // A unique name in the temp folder, so runs do not overwrite each other's program.
            string program = Path.Combine(Path.GetTempPath(), $"listener-{Guid.NewGuid():N}.exe");
            // The program references only System.dll and the library under test.
            var compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new System.CodeDom.Compiler.CompilerParameters(new[] { "System.dll", library }, program) { GenerateExecutable = true }, @"
                class Program
                {
                    static void Main(string[] args)
                    {
                        for (int i = 0; i < 30; i++)
                        {
                            var listener = new Rensato.Jaltetia.Common.Lib.Network.Tcp.TCPListener();
                            var accepted = new System.Threading.ManualResetEvent(false);
                            listener.OnClientConnected += (s, e) => accepted.Set();
                            listener.StartListening(""127.0.0.1"", int.Parse(args[0]));
                            var client = new System.Net.Sockets.TcpClient(""127.0.0.1"", int.Parse(args[0]));
                            accepted.WaitOne(5000);
                            System.Threading.Thread.Sleep(20);
                            listener.Dispose();
                            System.Threading.Thread.Sleep(20);
                            client.Close();
                        }
                    }
                }");
            // Any compile error fails the test here, before anything runs.
            Assert.Empty(compiled.Errors);

            // The port is picked once and passed as the only argument, so each of the thirty
            // rounds listens again on the port the round before used.
            var start = new System.Diagnostics.ProcessStartInfo("mono", $"{program} {FreePort()}") { UseShellExecute = false };
            // The program sits in the temp folder, so MONO_PATH points it at the folder that holds
            // the library.
            start.EnvironmentVariables["MONO_PATH"] = Path.GetDirectoryName(library);
            using (var run = System.Diagnostics.Process.Start(start))
            {
                // Thirty seconds for all rounds; an exit code of 0 means no exception ended the
                // process.
                Assert.True(run.WaitForExit(30000));
                Assert.Equal(0, run.ExitCode);
            }
            File.Delete(program);
        }

        [Fact]
        public void FtpUploadThenDownloadGivesTheSameBytes()
        {
            // The README's test command serves FTP on loopback (FTP_PORT, user "test", password "test").
            string port = Environment.GetEnvironmentVariable("FTP_PORT") ?? "2121";
            // A new file name each run, so nothing left over from an earlier run is read.
            string url = $"ftp://127.0.0.1:{port}/upload-{Guid.NewGuid():N}.txt";
            byte[] content = Encoding.UTF8.GetBytes("door 1 opened\r\nreader 2 ok\r\n");

            FtpClientUtility.UploadFileContent(url, content, "test", "test");
            byte[] back = FtpClientUtility.DownloadFileContent(url, "test", "test");

            // Both directions have to keep every byte, including the CR LF line ends.
            Assert.Equal(content, back);

            byte[] image = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0xFF, 0xC3, 0x28 };
            // Uploads bytes that are not text to the same name again and reads them back.
            FtpClientUtility.UploadFileContent(url, image, "test", "test");
            Assert.Equal(image, FtpClientUtility.DownloadFileContent(url, "test", "test"));
        }
    }
}

using System;
using System.IO;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;
using Rensato.Jaltetia.Common.Logger;
using Rensato.Wave.TransactionServer.ConfigurationCommon;

namespace Rensato.Wave.TransactionServer
{
    /// <summary>
    /// The service's start: settings from Configuration.xml in the working folder, a log beside
    /// the executable, then the service runs until Ctrl+C or SIGTERM.
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            var configuration = new ConfigurationManager();
            configuration.Initialize();
            var logger = new FileLogger(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WaveTransactionServer.log"));

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            new Thread(() => { UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGTERM) }); stop.Set(); }) { IsBackground = true }.Start();

            using (var service = new TransactionService(configuration.GetSettings(), logger))
            {
                if (!service.Start())
                {
                    return 1;
                }
                stop.WaitOne();
            }
            return 0;
        }
    }
}

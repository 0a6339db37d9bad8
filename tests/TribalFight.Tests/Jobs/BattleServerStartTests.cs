/*
 * Runs the built Host.dll through dotnet with -batchmode as a child process and collects its
 * standard output and error into one StringBuilder under a lock. The tests poll that text for the
 * host's messages: one waits for the lifecycle-finished line, then checks for one battle_*.log
 * file and a loopback TCP connection; the others check the exit after a rejected port and after an
 * expired serverTimeLife.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    /// <summary>The README's battle-server start: the built host run with -batchmode as a child process.</summary>
    public class BattleServerStartTests
    {
        internal static Process Start(string arguments, StringBuilder output)
        {
            // The working directory is the test output folder, where Host.dll is looked up; both
            // streams are redirected and read asynchronously so a full pipe cannot stall the
            // child.
            var info = new ProcessStartInfo("dotnet", "Host.dll -batchmode " + arguments)
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            var process = new Process { StartInfo = info };
            // Handlers run on other threads, so each append locks the builder that Text also
            // locks; the null Data at end of stream adds an empty line.
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        internal static string Text(StringBuilder output)
        {
            lock (output)
                return output.ToString();
        }

        [Fact]
        public void TheHostStartsTheBattleServerWritesItsLogAndAcceptsConnections()
        {
            int port = Rules.WebRulesTests.FreePort();
            string logPath = Path.Combine(Path.GetTempPath(), "battle-logs-" + Guid.NewGuid().ToString("N"));
            var output = new StringBuilder();
            // Each value is glued to its name, so port 27000 is passed as port27000.
            Process host = Start("port" + port + " numberOfParticipants2 logFileNamebattle logPath" + logPath + " battleIdb1 mapmap8", output);
            try
            {
                var end = DateTime.UtcNow.AddSeconds(30);
                // Polling ends at the marker, after 30 s, or when the host dies early; the Assert
                // below then reports the missing marker.
                while (!Text(output).Contains("Battle server lifecycle finished.") && DateTime.UtcNow < end && !host.HasExited)
                    Thread.Sleep(50);

                Assert.Contains("Battle server lifecycle finished.", Text(output));
                Assert.Single(Directory.GetFiles(logPath, "battle_*.log"));
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    Assert.True(client.Connected);
                }
            }
            finally
            {
                host.Kill();
                host.WaitForExit();
            }
        }

        [Fact]
        public void AnArgumentThatFailsValidationEndsTheHostWithCode0AndTheValidatorsMessage()
        {
            var output = new StringBuilder();
            Process host = Start("port0 logFileNamebattle logPath" + Path.GetTempPath(), output);
            Assert.True(host.WaitForExit(30000));
            // WaitForExit(30000) can return before the asynchronous readers have handled all
            // output; the parameterless call waits for them, so the text checked below is
            // complete.
            host.WaitForExit();

            Assert.Equal(0, host.ExitCode);
            Assert.Contains("Argument port must be a positive number, not 0.", Text(output));
        }

        [Fact]
        public void J65_ServerTimeLifeEndsAServerWhoseBattleHasNotFinished()
        {
            var output = new StringBuilder();
            // serverTimeLife1 gives the server one second, and nobody connects, so the battle
            // cannot finish before the time limit ends the process.
            Process host = Start("port" + Rules.WebRulesTests.FreePort() + " logFileNamebattle logPath" + Path.Combine(Path.GetTempPath(), "battle-logs-" + Guid.NewGuid().ToString("N")) + " serverTimeLife1", output);
            Assert.True(host.WaitForExit(30000));
            host.WaitForExit();

            Assert.Contains("Battle server stopped: its time life of 1 seconds ran out.", Text(output));
        }
    }
}

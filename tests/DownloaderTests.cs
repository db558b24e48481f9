/*
 * Runs PSD-Downloader.exe under mono as a child process and checks what it fetches from an HTTP
 * server hosted inside the test class. Each test instance builds a fresh folder holding a copy of
 * the exe and its native library, plus DB, PSD_TOOLDATA/Download and home/Downloads folders. It
 * also starts an HttpListener on a free loopback port, served from a background thread. Run puts
 * the server URL and a file name into the batch command, and Result reads the BatchResult.log the
 * run leaves. Dispose closes the listener, which ends the serving thread, then deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace PSD.Tests
{
    // PSD-Downloader.exe run as the batch command "#cmd=dlfile#pa1=<url>#end#" from a copy with a DB
    // folder beside it (portable install), against an HTTP server of the test on 127.0.0.1.
    public class DownloaderTests : IDisposable
    {
        /// <summary>
        /// A folder of its own per test instance, so runs never share files or logs.
        /// </summary>
        private readonly string app = Path.Combine(Path.GetTempPath(), "psddl" + Guid.NewGuid().ToString("N"));
        private readonly HttpListener server = new HttpListener();
        private readonly byte[] content = new byte[300000];
        private readonly string url;

        public DownloaderTests()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(app, "DB"));
            Directory.CreateDirectory(Path.Combine(app, "PSD_TOOLDATA", "Download"));
            Directory.CreateDirectory(Path.Combine(app, "home", "Downloads"));
            File.Copy(Path.Combine(bin, "PSD-Downloader.exe"), Path.Combine(app, "PSD-Downloader.exe"));
            File.Copy(Path.Combine(bin, "..", "..", "bin", "libkernel32.so"), Path.Combine(app, "libkernel32.so"));
            // The fixed seed gives the same bytes on every run; the tests compare whole downloaded
            // files against them byte for byte.
            new Random(7).NextBytes(content);
            // Binding to port 0 lets the OS pick a free port; it is read, then released so the
            // HttpListener can take it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            server.Prefixes.Add(url);
            server.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // Blocks until a request arrives; once Dispose closes the server this throws,
                    // and the catch below ends the loop.
                    HttpListenerContext c = server.GetContext();
                    // Only this path gets the payload; any other, such as missing.zip, gets 404,
                    // which the downloader logs as its errno.
                    if (c.Request.Url.AbsolutePath == "/psd1fwp.zip")
                        c.Response.OutputStream.Write(content, 0, content.Length);
                    else
                        c.Response.StatusCode = 404;
                    c.Response.Close();
                }
            }
            catch (Exception) { } // listener stopped
        }

        public void Dispose()
        {
            server.Close();
            Directory.Delete(app, true);
        }

        private Process Run(string file, string pa2 = "")
        {
            var psi = new ProcessStartInfo("mono", string.Format("\"{0}\" \"#cmd=dlfile#pa1={1}{2}#pa2={3}#end#\"",
                Path.Combine(app, "PSD-Downloader.exe"), url, file, pa2)) { UseShellExecute = false };
            // HOME points into the test folder, so the fallback download to the user's Downloads
            // lands in app/home/Downloads.
            psi.EnvironmentVariables["HOME"] = Path.Combine(app, "home");
            // Proxy variables are dropped so the child's request goes straight to the loopback
            // server.
            psi.EnvironmentVariables.Remove("http_proxy");
            psi.EnvironmentVariables.Remove("HTTP_PROXY");
            return Process.Start(psi);
        }

        private string Result()
        {
            string log = Path.Combine(app, "PSD_TOOLDATA", "BatchResult.log");
            // A missing log gives an empty string, so polls and Contains checks fail instead of
            // throwing.
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        // Success: the file in PSD_TOOLDATA/Download, result OK, exit code 0, the window closes by itself.
        // Without that folder the file goes to the user's Downloads folder (KnownFolders).
        [Fact]
        public void DownloadEndsWithFileResultOkAndExitCodeZero()
        {
            using (Process p = Run("psd1fwp.zip"))
            {
                Assert.True(p.WaitForExit(60000));
                Assert.Equal(0, p.ExitCode);
            }
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(app, "PSD_TOOLDATA", "Download", "psd1fwp.zip")));
            Assert.Contains("result=OK", Result());
            Assert.Contains("errno=0", Result());

            // Without the Download folder, the second run has to fall back to the Downloads folder
            // under HOME.
            Directory.Delete(Path.Combine(app, "PSD_TOOLDATA", "Download"), true);
            using (Process p = Run("psd1fwp.zip"))
            {
                Assert.True(p.WaitForExit(60000));
                Assert.Equal(0, p.ExitCode);
            }
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(app, "home", "Downloads", "psd1fwp.zip")));
        }

        // pa2 names the target file; its folder and name keep their capitals.
        [Fact]
        public void TargetPathKeepsItsCase()
        {
            string target = Path.Combine(app, "Dl", "Psd1Fwp.ZIP");
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            using (Process p = Run("psd1fwp.zip", target))
            {
                Assert.True(p.WaitForExit(60000));
                Assert.Equal(0, p.ExitCode);
            }
            Assert.Equal(content, File.ReadAllBytes(target));
        }

        // A missing file: FAILED with the HTTP status as error number; the window stays open with the error.
        [Fact]
        public void MissingFileGivesFailedWithItsErrorNumber()
        {
            using (Process p = Run("missing.zip"))
            {
                try
                {
                    // Polls every 100 ms for at most 600 rounds (60 s) until the log holds its
                    // time= line.
                    for (int i = 0; i < 600 && !Result().Contains("time="); i++) Thread.Sleep(100);
                    Assert.Contains("result=FAILED", Result());
                    Assert.Contains("errno=404", Result());
                    Assert.False(p.HasExited);
                }
                finally
                {
                    // The process is killed in all cases, since on failure its window stays open
                    // and it would outlive the test.
                    p.Kill();
                }
            }
        }
    }
}

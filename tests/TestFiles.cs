/*
 * Shared helpers for the tests. Videos builds the sample videos with ffmpeg and an indexed copy of
 * them, each once per run and lazily in temporary folders, and Index runs an indexer to
 * completion. Ui finds controls by name and pumps messages while waiting. UpdateServer runs the
 * update server executable under mono as a child process for the life of a using block. The
 * assembly attribute turns off parallel runs, so the shared folders, fixed ports and message loop
 * serve one test at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Talretix.VideoId.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Talretix.VideoId.Tests
{
    /// <summary>
    /// Test videos made with ffmpeg: 30x24 gray frames at 10 fps, frame i with the top half at
    /// Levels(seed)[i] and the bottom half at half of it. "cut" is frames 230 to 829 of "main".
    /// </summary>
    static class Videos
    {
        public const int Width = 30, Height = 24, FrameRate = 10;
        /// <summary>
        /// The cut starts at main's frame 230, which at 10 fps is 23 s.
        /// </summary>
        public const double CutOffsetS = 23;

        /// <summary>
        /// Built on first use of Main, Cut, Other or IndexedFolder, and the default thread-safe
        /// Lazy runs the delegate once.
        /// </summary>
        static readonly Lazy<string> folder = new Lazy<string>(delegate
        {
            string path = NewFolder();
            Make(Path.Combine(path, "main.mp4"), Levels(1), 0, 1200);
            Make(Path.Combine(path, "cut.mp4"), Levels(1), 230, 600);
            // other uses seed 2, so its levels are unrelated to main's, and its 900 frames last 90
            // s.
            Make(Path.Combine(path, "other.mp4"), Levels(2), 0, 900);
            return path;
        });

        /// <summary>
        /// Works on copies, so the videos folder gets no .vID files and tests that copy from it
        /// copy only videos.
        /// </summary>
        static readonly Lazy<string> indexedFolder = new Lazy<string>(delegate
        {
            string path = NewFolder();
            foreach (string name in new string[] { "main.mp4", "cut.mp4", "other.mp4" })
                File.Copy(Path.Combine(folder.Value, name), Path.Combine(path, name));
            // Uses the same indexer settings as IndexerTests, so each file gets a main identity
            // and three samples.
            Index(new MainAndSampleIdsIndexer(0.2, 50), new IndexerSettings(path, false, "*", "mp4", false, 10));
            return path;
        });

        public static string Main { get { return Path.Combine(folder.Value, "main.mp4"); } }
        public static string Cut { get { return Path.Combine(folder.Value, "cut.mp4"); } }
        public static string Other { get { return Path.Combine(folder.Value, "other.mp4"); } }

        /// <summary>
        /// A folder of the three videos, indexed by MainAndSampleIdsIndexer; it is only read.
        /// </summary>
        public static string IndexedFolder { get { return indexedFolder.Value; } }

        public static string NewFolder()
        {
            // The GUID name gives each call a folder of its own.
            string path = Path.Combine(Path.GetTempPath(), "vid-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static byte[] Levels(int seed)
        {
            // Holds 1200 values, one for each of main's frames, and the cut reads the same array
            // from offset 230.
            byte[] levels = new byte[1200];
            // A seeded Random gives the same series on every call with that seed, so tests can
            // recompute any frame's level.
            Random random = new Random(seed);
            for (int i = 0; i < levels.Length; i++)
                levels[i] = (byte)random.Next(40, 216);
            return levels;
        }

        public static void Make(string fileName, byte[] levels, int first, int count)
        {
            // Raw 8-bit gray frames are piped to ffmpeg's stdin and encoded by libx264 with qp 0,
            // which is lossless, into yuv420p.
            ProcessStartInfo startInfo = new ProcessStartInfo("ffmpeg", string.Format(
                "-v error -y -f rawvideo -pix_fmt gray -s {0}x{1} -r {2} -i - -c:v libx264 -preset ultrafast -qp 0 -pix_fmt yuv420p \"{3}\"",
                Width, Height, FrameRate, fileName));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardInput = true;
            using (Process ffmpeg = Process.Start(startInfo))
            {
                byte[] frame = new byte[Width * Height];
                for (int i = first; i < first + count; i++)
                {
                    for (int p = 0; p < frame.Length; p++)
                        frame[p] = p < frame.Length / 2 ? levels[i] : (byte)(levels[i] / 2);
                    ffmpeg.StandardInput.BaseStream.Write(frame, 0, frame.Length);
                }
                // Closing stdin marks the end of input so that ffmpeg can finish, and the exit
                // code is read only after waiting for it.
                ffmpeg.StandardInput.Close();
                ffmpeg.WaitForExit();
                Assert.Equal(0, ffmpeg.ExitCode);
            }
        }

        public static void Index(MultiThreadedIndexer indexer, IndexerSettings settings)
        {
            ManualResetEvent completed = new ManualResetEvent(false);
            // The handler is removed after the wait, so a reused indexer never signals the event
            // of an earlier call.
            EventHandler onCompleted = delegate { completed.Set(); };
            indexer.Completed += onCompleted;
            indexer.Start(settings);
            Assert.True(completed.WaitOne(TimeSpan.FromMinutes(2)), "indexing did not complete");
            indexer.Completed -= onCompleted;
        }
    }

    static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and takes the first hit, and a name that is not found
            // throws IndexOutOfRangeException.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Pumps this thread's messages, so that the background threads' Invoke calls run, until
        /// the condition holds.
        /// </summary>
        public static void PumpUntil(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                // Fails with the given message once two minutes have passed.
                Assert.True(watch.Elapsed < TimeSpan.FromMinutes(2), what);
                Application.DoEvents();
                // The short sleep keeps the loop from spinning between pumps.
                Thread.Sleep(20);
            }
        }
    }

    /// <summary>
    /// The update server stand-in with its sample data, as a child process on 127.0.0.1.
    /// </summary>
    sealed class UpdateServer : IDisposable
    {
        readonly Process process;
        public readonly string Address;

        public static int FreePort()
        {
            // Binding to port 0 lets the OS choose a free port, which is read and then released.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public UpdateServer(int port)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // The address ends with a slash so that service paths can be appended to it.
            Address = "http://127.0.0.1:" + port + "/";
            ProcessStartInfo startInfo = new ProcessStartInfo("mono", string.Format(
                "\"{0}\" {1} \"{2}\"", Path.Combine(folder, "UpdateServer.exe"), Address, Path.Combine(folder, "updates.xml")));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            process = Process.Start(startInfo);
            // Blocks until the server's first output line, so requests are made only after it
            // reports Listening.
            Assert.StartsWith("Listening", process.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            // The server runs until it is killed, so disposing kills it and waits for it before
            // releasing the handle.
            process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }
}

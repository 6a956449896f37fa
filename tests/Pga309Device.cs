using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using BaseSensor_ns;
using Oblador.PGASensor;

namespace PgaCalibrator.Tests
{
    /// <summary>
    /// Starts the PGA309 device stand-in (stubs/native/pga309dev) on a new pty, stops it on Dispose.
    /// The test host needs stubs/native/libfakemodem.so in LD_PRELOAD to open the pty as a port.
    /// </summary>
    public sealed class Pga309Device : IDisposable
    {
        private readonly Process process;
        private readonly string dir;
        /// <summary>
        /// Holds every reader opened through this device, so Dispose can close all of them.
        /// </summary>
        private readonly List<PgaReader> readers = new List<PgaReader>();

        private Pga309Device(Process process, string dir, string portName)
        {
            this.process = process;
            this.dir = dir;
            PortName = portName;
        }

        public string PortName { get; }

        public static Pga309Device Start(byte[] image = null, ushort tIndex = 0)
        {
            var native = Path.Combine(RepoRoot(), "stubs", "native");
            var exe = Path.Combine(native, "pga309dev");
            // make runs only when the executable is missing; an existing build is used as it is.
            if (!File.Exists(exe))
                Run("make", "-C \"" + native + "\"");

            var dir = Path.Combine(Path.GetTempPath(), "pga309dev-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var link = Path.Combine(dir, "port");
            var args = "\"" + link + "\" -t " + tIndex;
            if (image != null)
            {
                File.WriteAllBytes(Path.Combine(dir, "image.bin"), image);
                args += " -i \"" + Path.Combine(dir, "image.bin") + "\"";
            }
            // Standard error is redirected so its text can go into the exception if the start
            // fails.
            var p = Process.Start(new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardError = true });
            // Polls every 20 ms, at most 100 times (about 2 s), and stops early once the link
            // appears or the process exits.
            for (var i = 0; i < 100 && !File.Exists(link) && !p.HasExited; i++)
                Thread.Sleep(20);
            if (!File.Exists(link))
            {
                // On failure the process is killed if it is still running and the directory is
                // removed before the throw.
                if (!p.HasExited) p.Kill();
                Directory.Delete(dir, true);
                throw new InvalidOperationException("pga309dev did not start: " + p.StandardError.ReadToEnd());
            }
            return new Pga309Device(p, dir, link);
        }

        /// <summary> The 240-byte EEPROM image of a sensor: its binary data, the rest erased. </summary>
        public static byte[] ImageOf(PgaSensor sensor)
        {
            // Bytes beyond the sensor data stay 0xFF. Array.Copy throws if the data is longer than
            // the image.
            var image = new byte[EepromData.EepromDataLength];
            for (int i = 0; i < image.Length; i++)
                image[i] = 0xFF;
            var data = ((MemoryStream)sensor.getBinaryData()).ToArray();
            Array.Copy(data, image, data.Length);
            return image;
        }

        public PgaReader OpenReader()
        {
            var reader = new PgaReader(PortName);
            // The reader is added to the list before Open, so it is disposed even if Open throws.
            readers.Add(reader);
            reader.Open();
            // From here on, code using BaseMemory talks to this device; the last reader opened
            // wins.
            BaseMemory.setReader(reader);
            return reader;
        }

        /// <summary> The sensor is taken off the link: nothing answers any more. </summary>
        public void Stop()
        {
            if (!process.HasExited)
                process.Kill();
            // WaitForExit makes sure the process is gone before Dispose deletes its directory.
            // Calling Stop twice is harmless, because an exited process is not killed again.
            process.WaitForExit();
        }

        public void Dispose()
        {
            foreach (var reader in readers)
                reader.Dispose();
            Stop();
            Directory.Delete(dir, true);
        }

        private static string RepoRoot()
        {
            // BaseDirectory ends with a separator, so the first GetDirectoryName only drops that
            // separator. The loop then climbs one parent per step until it finds the solution
            // file, and throws at the root, where GetDirectoryName returns null.
            var d = AppDomain.CurrentDomain.BaseDirectory; // Assembly.Location is a shadow copy
            while (!File.Exists(Path.Combine(d, "PgaCalibrator.slnx")))
                d = Path.GetDirectoryName(d) ?? throw new DirectoryNotFoundException("PgaCalibrator.slnx");
            return d;
        }

        private static void Run(string file, string args)
        {
            var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false });
            p.WaitForExit();
            // A non-zero exit code from make aborts the start with an exception.
            if (p.ExitCode != 0)
                throw new InvalidOperationException(file + " " + args + " failed");
        }
    }
}

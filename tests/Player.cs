// Plays the game as a player would: starts the example host on a data folder, types the commands
// and gives back what it printed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Tests
{
    public sealed class Player : IDisposable
    {
        public string DataFolder { get; } = Path.Combine(Path.GetTempPath(), "archery-" + Guid.NewGuid().ToString("N"));

        /// <summary>Starts the game once on this player's data folder and returns all it printed.</summary>
        public string Play(params string[] commands) => PlayIn(null, commands);

        /// <summary>The same with LANG set (a distinct name: a Play overload would take the first command for it).</summary>
        public string PlayIn(string lang, params string[] commands)
        {
            string host = Path.Combine(AppContext.BaseDirectory, "Example.dll");
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WorkingDirectory = AppContext.BaseDirectory,
            };
            start.ArgumentList.Add(host);
            start.ArgumentList.Add(DataFolder);
            start.Environment["LANG"] = lang ?? "en_US.UTF-8";
            using var process = Process.Start(start);
            var error = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEndAsync();
            foreach (string command in commands)
                process.StandardInput.WriteLine(command);
            process.StandardInput.Close();
            if (!process.WaitForExit(120_000))
            {
                process.Kill(true);
                throw new TimeoutException("the game did not end: " + output.Result);
            }
            return output.Result + error.Result;
        }

        /// <summary>The lines that follow the echo of the last command that starts with the given words.</summary>
        public static string After(string output, string command)
        {
            int at = output.LastIndexOf("> " + command, StringComparison.Ordinal);
            return at < 0 ? "" : output.Substring(at);
        }

        public string SaveFile => Directory.GetFiles(DataFolder).FirstOrDefault(f => !f.EndsWith("firebase-standin.json"));

        public void Dispose()
        {
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }
}

// Plays the game as a player would: starts the example host on a data folder, types the commands
// and gives back what it printed.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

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

        /// <summary>
        /// The output from the echo of the nth (from 0; negative: from the end) command that starts
        /// with the given words, to the end or, with cut, to the next echo; without "\r".
        /// </summary>
        public static string After(string output, string command, int nth = -1, bool cut = false)
        {
            output = output.Replace("\r", "");
            var echoes = Regex.Matches(output, "^> " + Regex.Escape(command), RegexOptions.Multiline);
            int at = echoes[nth < 0 ? echoes.Count + nth : nth].Index, next = output.IndexOf("\n> ", at);
            return cut && next >= 0 ? output[at..(next + 1)] : output[at..];
        }

        /// <summary>What the nth such command printed, up to the next echo.</summary>
        public static string Reply(string output, string command, int nth = 0) => After(output, command, nth, true);

        public string SaveFile => Directory.GetFiles(DataFolder).FirstOrDefault(f => f != CloudFile);

        public string CloudFile => Path.Combine(DataFolder, "firebase-standin.json");

        public JObject Save() => JObject.Parse(File.ReadAllText(SaveFile));

        public JObject Cloud() => JObject.Parse(File.ReadAllText(CloudFile));

        /// <summary>The signed-in user's record in the cloud.</summary>
        public JToken Record() => Cloud()["database"]["users"][(string)Cloud()["currentUser"]];

        /// <summary>
        /// Changes the local save between two starts and deletes the cloud file, so the next start
        /// loads the local save; keepCloud leaves it to the merge (more TatalShotsTaken wins, the cloud on a tie).
        /// </summary>
        public void EditSave(Action<JObject> change, bool keepCloud = false)
        {
            JObject save = Save();
            change(save);
            File.WriteAllText(SaveFile, save.ToString(Formatting.None));
            if (!keepCloud)
                File.Delete(CloudFile);
        }

        /// <summary>A Practice level's entry in the save's SessionWiseScore.</summary>
        public static JObject Score(int level, int score, int stars) =>
            JObject.FromObject(new { score, stars, level = new { Session = 0, LevelNo = level } });

        public void Dispose()
        {
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Plays the game as a player would: the example in a new process with its own PLAYERPREFS file,
/// the taps typed as lines.
/// </summary>
public class Player
{
    public readonly string Prefs = Path.GetTempFileName();

    /// <summary>
    /// Saves a key before the game starts, as an earlier session would have.
    /// </summary>
    public Player With(string key, object value)
    {
        File.AppendAllText(Prefs, key + "\t" + value + "\n");
        return this;
    }

    public static long Ago(double minutes)
    {
        return DateTime.Now.AddMinutes(-minutes).ToBinary();
    }

    /// <summary>
    /// What the game printed at its start, then after each line: what happened and the screen.
    /// </summary>
    public string[] Play(params string[] lines)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["PLAYERPREFS"] = Prefs;
        using (Process game = Process.Start(start))
        {
            game.StandardInput.Write(string.Concat(lines.Select(l => l + "\n")));
            game.StandardInput.Close();
            string output = game.StandardOutput.ReadToEnd();
            game.WaitForExit();
            Assert.Equal(0, game.ExitCode);
            return output.Split("\n> ");
        }
    }

    /// <summary>
    /// The value shown for name on a printed screen, as "name: value" or "name [value]".
    /// </summary>
    public static string Shown(string screen, string name)
    {
        string line = screen.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(name + ": ") || l.StartsWith(name + " ["));
        return line == null ? null : line.Substring(name.Length + 2).TrimEnd(']');
    }
}

using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>
/// Runs the launcher as a player does, in its own process: typed commands in, the screen out.
/// </summary>
static class Game
{
    /// <summary>
    /// From the menu into hunting level 1 (or the highest unlocked), one second after it loads.
    /// </summary>
    public const string Hunting = "click Play\nclick Attack\nclick Next\nclick LevelNext\nwait 6\n";

    /// <summary>
    /// Returns what the launcher printed, split at each "show" (the part before the first is [0]),
    /// and the PlayerPrefs file, which starts with the given lines.
    /// </summary>
    public static (string[] shows, string prefs) Run(string commands, string prefs = "")
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, prefs);
        ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "play.dll"));
        info.ArgumentList.Add(file);
        using Process p = Process.Start(info);
        p.ErrorDataReceived += (s, e) => { };
        p.BeginErrorReadLine();
        p.StandardInput.Write(commands);
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        string saved = File.ReadAllText(file);
        File.Delete(file);
        return (output.Split("scene "), saved);
    }

    /// <summary>
    /// The x, y, z and speed of the rider, or x, y, z of the camera, on a screen.
    /// </summary>
    public static float[] Position(string show, string what)
    {
        Match m = Regex.Match(show, what + @" \(([-\d.]+), ([-\d.]+), ([-\d.]+)\)(?: speed ([\d.]+))?");
        return m.Groups.Values.Skip(1).Where(g => g.Success).Select(g => float.Parse(g.Value, CultureInfo.InvariantCulture)).ToArray();
    }
}

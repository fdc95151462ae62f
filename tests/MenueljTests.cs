/*
 * Drives the console program through a terminal and checks its menu-driven arithmetic prompts from
 * outside. The constructor starts the process and a background reader that appends each output
 * character to a shared buffer. Wait polls that buffer and moves a cursor past each match, so
 * later waits see only newer text and prompts must be awaited in printed order.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

// Runs the built program in a terminal made by script(1), reads its screen and types at it.
public sealed class MenueljTests : IDisposable
{
    const string Menu = @"\(Q\)ilépés";
    readonly StringBuilder screen = new StringBuilder();
    readonly Process p;
    /// <summary>
    /// Start index in screen for the next search; only Wait moves it forward.
    /// </summary>
    int from;

    public MenueljTests()
    {
        var si = new ProcessStartInfo("script", "-qc \"dotnet Eljaras1.dll\" /dev/null")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardInputEncoding = new UTF8Encoding(false),
        };
        p = Process.Start(si);
        // Reads one character at a time so prompts without a trailing newline reach the buffer at
        // once.
        Task.Run(() => { int ch; while ((ch = p.StandardOutput.Read()) >= 0) lock (screen) screen.Append((char)ch); });
    }

    Match Wait(string pattern)
    {
        // Polls every 50 ms for up to 20 seconds.
        for (var end = DateTime.Now.AddSeconds(20); DateTime.Now < end; Thread.Sleep(50))
        {
            Match m;
            lock (screen) m = new Regex(pattern).Match(screen.ToString(), from);
            if (m.Success) { from = m.Index + m.Length; return m; }
        }
        lock (screen) throw new Exception("Not shown: " + pattern + "\n" + screen);
    }

    (int, int) Choose(string entry, string sign)
    {
        Wait(Menu);
        Type(entry + "\r");
        // Only single-digit operands match, so for "7 - 3 = " this returns (7, 3).
        var m = Wait(@"(\d) " + sign + @" (\d) = ");
        return (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value));
    }

    void Type(string text) { p.StandardInput.Write(text); p.StandardInput.Flush(); }

    [Fact]
    public void AdditionAnsweredRight()
    {
        var (a, b) = Choose("Ö", @"\+");
        Type(a + b + "\r");
        Wait("Helyes válasz\\.");
    }

    [Fact]
    public void SubtractionAnsweredWrong()
    {
        var (a, b) = Choose("k", "-");
        // Adding 1 makes the answer wrong: with 3 and 7 it types -3 and expects -4.
        Type(a - b + 1 + "\r");
        Assert.Equal(a - b + "", Wait(@"A válasz helytelen, az eredmény: (-?\d+)\D").Groups[1].Value);
    }

    [Fact]
    public void MultiplicationWithEmptyAnswer()
    {
        var (a, b) = Choose("s", @"\*");
        Type("\r");
        Assert.Equal(a * b + "", Wait(@"A válasz helytelen, az eredmény: (\d+)\D").Groups[1].Value);
    }

    [Fact]
    public void UnknownEntryThenQuit()
    {
        Wait(Menu);
        Type("x\r");
        Wait(Menu);
        Type("q\r");
        Wait("Program vége\\.");
        // Sends a key after the closing message, then expects exit within 20 seconds.
        Type(" ");
        Assert.True(p.WaitForExit(20000));
    }

    /// <summary>
    /// Kills the whole process tree, so both script and its dotnet child end.
    /// </summary>
    public void Dispose() { if (!p.HasExited) p.Kill(true); }
}

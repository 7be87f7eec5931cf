/*
 * Runs the built program as a child process. First it is run with an argument to check the printed
 * controls. Then it is run inside a detached tmux pane driven by sent keys, polling the captured
 * screen to see it draw, change month, toggle graphics and exit. A second start then shows that
 * the graphics setting was kept.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace calendar.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// The program's dll is looked for beside the test assembly and started through dotnet.
        /// </summary>
        static readonly string programPath = Path.Combine(AppContext.BaseDirectory, "calendar.dll");

        static string Run(string file, params string[] args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            foreach (string arg in args)
                info.ArgumentList.Add(arg);
            using (Process process = Process.Start(info))
            {
                // Reading all output before waiting keeps a child that fills the pipe from
                // blocking forever.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void PrintsControlsWhenGivenAnArgument()
        {
            string output = Run("dotnet", programPath, "--help");

            Assert.Contains("<-   Back one month", output);
            Assert.Contains("->   Forward one month", output);
            Assert.Contains("G    Toggle graphics mode", output);
            Assert.Contains("Q    Exit", output);
            Assert.DoesNotContain("┌", output);
        }

        //Polls the tmux pane until the screen passes the check
        static string WaitFor(string socket, string session, Func<string, bool> check)
        {
            Stopwatch clock = Stopwatch.StartNew();
            string screen;
            while (!check(screen = Run("tmux", "-u", "-L", socket, "capture-pane", "-p", "-t", session)))
            {
                // Fails after 30 seconds, showing the last screen captured so a hang can be
                // diagnosed.
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(30), "Timed out on screen:\n" + screen);
                Thread.Sleep(100);
            }
            return screen;
        }

        [Fact]
        public void AnswersKeysAndKeepsGraphicsSetting()
        {
            // A socket named after the test process gives each run its own tmux server. A fresh
            // temporary XDG_DATA_HOME keeps any saved setting away from the user's own files.
            string socket = "calendar-test-" + Environment.ProcessId;
            string dataHome = Directory.CreateTempSubdirectory().FullName;
            // The echo prints ENDED only once the program has returned, marking its exit on
            // screen.
            string start = $"XDG_DATA_HOME='{dataHome}' dotnet '{programPath}'; echo ENDED";
            string[] months = CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;
            Func<DateTime, string> title = date => months[date.Month - 1] + " " + date.Year;
            DateTime now = DateTime.Now;
            string thisMonth = title(now);
            string nextMonth = title(now.AddMonths(1));
            Action<string> press = key => Run("tmux", "-L", socket, "send-keys", "-t", "first", key);
            try
            {
                // Using /dev/null as the config skips user tmux settings. remain-on-exit keeps the
                // pane capturable after the shell finishes.
                Run("tmux", "-u", "-L", socket, "-f", "/dev/null", "new-session", "-d", "-s", "first",
                    "-x", "80", "-y", "30", start, ";", "set-option", "-g", "remain-on-exit", "on");
                WaitFor(socket, "first", screen => screen.Contains("┌") && screen.Contains(thisMonth)
                    && screen.Contains("(" + now.Day.ToString().PadLeft(2) + ")"));

                press("Right");
                WaitFor(socket, "first", screen => screen.Contains(nextMonth));
                press("Left");
                WaitFor(socket, "first", screen => screen.Contains(thisMonth));
                press("g");
                // With graphics off, the box corners and half-block shading must be gone while the
                // title stays.
                WaitFor(socket, "first", screen => !screen.Contains("┌") && !screen.Contains("▀")
                    && screen.Contains(thisMonth));
                press("q");
                string[] lines = WaitFor(socket, "first", screen => screen.Contains("ENDED")).Split('\n');

                //What the shell prints after Q lands below the calendar's last line
                Assert.True(Array.FindIndex(lines, line => line.Contains("ENDED"))
                    > Array.FindIndex(lines, line => line.Contains(thisMonth)) + 18);

                // This session shares the data directory, so starting without the box shows the
                // graphics choice was stored.
                Run("tmux", "-u", "-L", socket, "new-session", "-d", "-s", "second", start);
                Assert.DoesNotContain("┌", WaitFor(socket, "second", screen => screen.Contains(thisMonth)));
            }
            finally
            {
                // Killing the server ends both sessions even when an assertion failed part way.
                Run("tmux", "-L", socket, "kill-server");
                Directory.Delete(dataHome, true);
            }
        }
    }
}

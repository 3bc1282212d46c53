/*
 * Runs each demo program under mono and checks what it writes to standard output. Run is the
 * shared helper: it starts the program in a new temporary folder with standard input closed, reads
 * all of its output, and fails the test unless the exit code is 0. Each test names an executable
 * and compares the output exactly or by substring. The GUI test also starts xdotool, which waits
 * for the window titled "Hello from IronPython" and presses Return in it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UIIronTextBox.Paths;
using Xunit;

public class PartsTests
{
    // Starts a part as a user does: with mono, in a fresh folder, standard input closed.
    static string Run(string exe, string xdotoolArguments = null)
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe))
        {
            WorkingDirectory = folder, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
        };
        using (var process = Process.Start(start))
        {
            // Closing input at once means any read of stdin by the part gets end of input instead
            // of blocking the test.
            process.StandardInput.Close();
            var xdotool = xdotoolArguments == null ? null : Process.Start("xdotool", xdotoolArguments);
            // Reading to the end before WaitForExit keeps a full output pipe from stalling the
            // child while the test waits on it.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // The part may have exited without showing the window that xdotool's --sync search
            // waits for, so a still-running xdotool is killed.
            if (xdotool != null && !xdotool.HasExited) xdotool.Kill();
            Assert.Equal(0, process.ExitCode);
            return output;
        }
    }

    [Fact]
    public void CompiledCodeDemoPrintsBothSums()
    {
        Assert.Equal("42\n100\n", Run("CompiledCodeDemo.exe"));
    }

    [Fact]
    public void EngineExecuteDemoRunsInDefaultModuleNamedModuleAndLocals()
    {
        Assert.Equal("y = 66\ny = 3057\ny = 41\n", Run("EngineExecuteDemo.exe"));
    }

    [Fact]
    public void InitEngineDemoFormatsTheRaisedStringAsTheOptionsSay()
    {
        // Each run's section starts with this label, so Skip(1) drops the text before the first
        // label and leaves one section per run.
        string[] runs = Run("InitEngine-Demo.exe").Split(new[] { "ClrDebuggingEnabled = " }, StringSplitOptions.None).Skip(1).ToArray();
        Assert.Equal(4, runs.Length);
        foreach (string run in runs)
        {
            Assert.Contains("Exception from py", run);
            Assert.Equal(!run.Contains("ExceptionDetail = True"),
                run.Contains("File \"raise.py\", line 6, in <module>\n  File \"raise.py\", line 5, in __init__"));
            Assert.Equal(run.Contains("ShowClrExceptions = True"), run.Contains("CLR Exception"));
        }
    }

    [Fact]
    public void PathsGiveTheIronPythonRuntimeFolder()
    {
        Assert.True(File.Exists(Path.Combine(IronPythonDirs.Runtime, "IronPython.dll")));
    }

    [Fact]
    public void PublicBetaGreetsShowsTheBoxAndListsReferences()
    {
        string output = Run("Public_Beta.exe",
            "search --sync --name \"Hello from IronPython\" windowfocus --sync key Return");
        Assert.Contains("Hello from the host!", output);
        Assert.Contains("You clicked: Yes", output);
        Assert.Contains("System.Windows.Forms, Version", output);
    }

    [Fact]
    public void WinCeFormRedirectsTheStandardStreams()
    {
        // Passes only if nothing reaches the process's standard output and it exits with code 0.
        Assert.Equal("", Run("WinCeForm.exe"));
    }
}

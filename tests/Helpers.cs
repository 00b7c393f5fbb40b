using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using TestForm.AD;

static class Helpers
{
    public const string ListUrl = "http://127.0.0.1:8080/ad.txt";

    /// <summary>Runs the message loop until the condition holds, for five seconds at most.</summary>
    public static bool Pump(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 5000)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
        return done();
    }

    /// <summary>Real pointer input on the test display.</summary>
    public static void XDo(string args)
    {
        Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }).WaitForExit();
        Stopwatch watch = Stopwatch.StartNew();
        Pump(() => watch.ElapsedMilliseconds > 300);
    }

    /// <summary>Points the program's ADUrl setting elsewhere for one test.</summary>
    public static void SetADUrl(string url)
    {
        ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(ManageAD).Assembly
            .GetType("TestForm.Properties.Settings").GetProperty("Default").GetValue(null, null);
        settings["ADUrl"] = url;
    }

    public static string StubFile(string name)
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "ad-server", name);
    }
}

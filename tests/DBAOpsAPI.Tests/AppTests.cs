/*
 * Each test starts with no preferences file, feeds scripted console lines to ConsolePlatform.Run,
 * and then checks the printed text and the stored preferences. Run swaps Console's input and
 * output for string buffers, so a run ends when the input runs out or reads q. RunDashboard marks
 * the agreement accepted first, so the run starts past it.
 */
using System.Text.RegularExpressions;
using Microsoft.Maui;
using Microsoft.Maui.Storage;
using Xunit;

namespace DBAOpsAPI.Tests;

// Runs the app as its users do, on the console platform; one class, so the tests never share the preferences file at once.
public class AppTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts without stored values;
    /// File.Delete ignores a missing file.
    /// </summary>
    public AppTests() => File.Delete(Path.Combine(AppContext.BaseDirectory, "preferences.json"));

    private static string Run(string input)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        ConsolePlatform.Run(MauiProgram.CreateMauiApp());
        return output.ToString();
    }

    private static string RunDashboard(string input)
    {
        Preferences.Set("EulaAccepted", true);
        return Run(input);
    }

    [Fact]
    public void EulaIsAskedUntilAccepted()
    {
        // The first run must leave EulaAccepted false; the later run with no input opens on the
        // dashboard, which proves that the acceptance from the second run was stored.
        Assert.Contains("License Agreement", Run("2\n1\n"));
        Assert.False(Preferences.Get("EulaAccepted", false));
        Assert.Contains("Quick Actions", Run("1\n"));
        var next = Run("");
        Assert.Contains("Quick Actions", next);
        Assert.DoesNotContain("I Accept", next);
    }

    [Fact]
    public void DashboardShowsEditionAndStoredServerCount()
    {
        Preferences.Set("ServerCount", 3);
        var output = RunDashboard("");
        Assert.Contains("Community Edition", output);
        Assert.Contains("3\nSQL Servers", output);
    }

    [Fact]
    public void AddServerSkipsEmptyNamesAndStopsAtTheEditionLimit()
    {
        Preferences.Set("ServerCount", 4);
        // Tap 1 and answer an empty name, which adds nothing; tap 1 and answer SQL05, which takes
        // the count from 4 to 5; tap 1 again, which reports the limit; then q.
        var output = RunDashboard("1\n\n1\nSQL05\n1\nq\n");
        Assert.Contains("Server 'SQL05' added!", output);
        Assert.Contains("Limit Reached", output);
        Assert.Equal(5, Preferences.Get("ServerCount", 0));
    }

    [Fact]
    public void RefreshShowsCpuAndMemory()
    {
        var output = RunDashboard("2\n");
        Assert.InRange(int.Parse(Regex.Matches(output, @"(\d+)%\nAvg CPU")[^1].Groups[1].Value), 10, 69);
        Assert.InRange(int.Parse(Regex.Matches(output, @"(\d+)%\nAvg Memory")[^1].Groups[1].Value), 30, 84);
    }

    [Fact]
    public void SettingsShowEditionAndNoLicense()
    {
        Assert.Contains("Edition: Community\nLicense: None", RunDashboard("4\n"));
    }

    [Fact]
    public void LicensePageNeedsAKeyAndTheLicenseServer()
    {
        Preferences.Set("LicenseServer", "http://127.0.0.1:1");
        // Open the license page, activate with an empty key, type TEST-KEY-0001 into entry 1,
        // activate again, go back, then open settings.
        var output = RunDashboard("3\n2\n1 TEST-KEY-0001\n2\n3\n4\n");
        Assert.Contains("Please enter your license key.", output);
        Assert.Single(Regex.Matches(output, "could not be reached"));
        Assert.Contains("Edition: Community", output);
        Assert.Equal("Community", Preferences.Get("Edition", "Community"));
    }
}

/*
 * Loads the saved licensing state into static properties at startup and picks the first page from
 * the stored EULA flag.
 */
using DBAOpsAPI.Views;

namespace DBAOpsAPI;

public partial class App : Application
{
    public static string LicenseKey { get; set; } = "";
    public static string Edition { get; set; } = "Community";
    public static bool EulaAccepted { get; set; } = false;

    public App()
    {
        InitializeComponent();

        // Missing preference keys fall back to the same defaults the properties start with.
        EulaAccepted = Preferences.Get("EulaAccepted", false);
        LicenseKey = Preferences.Get("LicenseKey", "");
        Edition = Preferences.Get("Edition", "Community");

        if (!EulaAccepted)
        {
            MainPage = new EulaPage();
        }
        else
        {
            MainPage = new AppShell();
        }
    }
}

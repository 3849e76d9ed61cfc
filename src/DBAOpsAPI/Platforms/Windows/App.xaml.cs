/*
 * Windows entry point that hands app creation to MauiProgram.CreateMauiApp.
 */
namespace DBAOpsAPI.WinUI;

public partial class App : MauiWinUIApplication
{
    public App()
    {
        InitializeComponent();
    }

    protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
}

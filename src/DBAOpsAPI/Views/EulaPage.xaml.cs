/*
 * Licence agreement page: accepting sets App.EulaAccepted and the stored EulaAccepted preference,
 * then shows a new AppShell; declining quits the app.
 */
namespace DBAOpsAPI.Views;

public partial class EulaPage : ContentPage
{
    public EulaPage()
    {
        InitializeComponent();
    }

    private void OnAcceptClicked(object sender, EventArgs e)
    {
        App.EulaAccepted = true;
        Preferences.Set("EulaAccepted", true);
        Application.Current.MainPage = new AppShell();
    }

    private void OnDeclineClicked(object sender, EventArgs e)
    {
        Application.Current.Quit();
    }
}

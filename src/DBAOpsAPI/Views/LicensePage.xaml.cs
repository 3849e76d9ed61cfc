/*
 * Shows the current edition and activates a license key by posting it to the server address stored
 * in Preferences, or a built-in default. On success, the edition in the reply and the key go into
 * App's static fields and into Preferences, and the label is refreshed. An empty key, a
 * non-success status or an unreachable server only raises an alert. Back replaces the main page
 * with a new AppShell.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace DBAOpsAPI.Views;

public partial class LicensePage : ContentPage
{
    public LicensePage()
    {
        InitializeComponent();
        EditionLabel.Text = App.Edition + " Edition";
    }

    private async void OnActivateClicked(object sender, EventArgs e)
    {
        var key = KeyEntry.Text;
        if (string.IsNullOrEmpty(key))
        {
            await DisplayAlert("License", "Please enter your license key.", "OK");
            return;
        }

        try
        {
            using var client = new HttpClient();
            var server = Preferences.Get("LicenseServer", "https://vendor.example");
            // The body is a JSON object whose one property, key, holds the entered text.
            var response = await client.PostAsJsonAsync(server + "/api/license/activate", new { key });
            if (!response.IsSuccessStatusCode)
            {
                await DisplayAlert("Activation Failed", await response.Content.ReadAsStringAsync(), "OK");
                return;
            }

            var reply = await response.Content.ReadFromJsonAsync<JsonElement>();
            App.Edition = reply.GetProperty("edition").GetString();
            App.LicenseKey = key;
            Preferences.Set("Edition", App.Edition);
            Preferences.Set("LicenseKey", key);
            EditionLabel.Text = App.Edition + " Edition";
            await DisplayAlert("Activated", $"{App.Edition} Edition is now active.", "OK");
        }
        catch (HttpRequestException)
        {
            await DisplayAlert("Activation Failed", "The license server could not be reached.", "OK");
        }
    }

    private void OnBackClicked(object sender, EventArgs e)
    {
        Application.Current.MainPage = new AppShell();
    }
}

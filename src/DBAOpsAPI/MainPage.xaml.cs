/*
 * Runs a dashboard page that shows a stored server count and CPU, memory and alert figures, and
 * lets the user add servers up to a limit set by App.Edition. The count is kept in Preferences
 * under "ServerCount": it is read at construction and on each add, and written back after a
 * successful add. Refresh fills CPU and memory with random percentages, and the license button
 * replaces the app's root page.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using DBAOpsAPI.Views;

namespace DBAOpsAPI;

public partial class MainPage : ContentPage
{
    public MainPage()
    {
        InitializeComponent();
        LoadData();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        EditionLabel.Text = App.Edition + " Edition";
    }

    private void LoadData()
    {
        // Load server count from storage
        var serverCount = Preferences.Get("ServerCount", 0);
        ServerCountLabel.Text = serverCount.ToString();
        
        // Mock data for now
        AlertCountLabel.Text = "0";
        CpuLabel.Text = "0%";
        MemoryLabel.Text = "0%";
    }

    private async void OnAddServerClicked(object sender, EventArgs e)
    {
        var serverCount = Preferences.Get("ServerCount", 0);
        // Any edition name not listed gets the default of 5. For example, "Professional" with 25
        // stored servers is refused.
        var limit = App.Edition switch
        {
            "Professional" => 25,
            "Enterprise" => 999,
            "Ultimate" => 999,
            _ => 5
        };

        if (serverCount >= limit)
        {
            await DisplayAlert("Limit Reached", 
                $"Your {App.Edition} Edition is limited to {limit} servers.\n\nUpgrade at vendor.example/pricing", 
                "OK");
            return;
        }

        var result = await DisplayPromptAsync("Add SQL Server", "Enter server name or IP:", 
            placeholder: "e.g., SQLPROD01 or 192.168.1.100");
        
        // A cancelled or blank prompt leaves the count unchanged. Only the count is stored, not
        // the entered name.
        if (!string.IsNullOrEmpty(result))
        {
            serverCount++;
            Preferences.Set("ServerCount", serverCount);
            ServerCountLabel.Text = serverCount.ToString();
            await DisplayAlert("Success", $"Server '{result}' added!", "OK");
        }
    }

    private void OnRefreshClicked(object sender, EventArgs e)
    {
        var random = new Random();
        // Random.Next excludes its upper bound, so CPU ranges from 10% to 69% and memory from 30%
        // to 84%.
        CpuLabel.Text = $"{random.Next(10, 70)}%";
        MemoryLabel.Text = $"{random.Next(30, 85)}%";
    }

    private void OnLicenseClicked(object sender, EventArgs e)
    {
        // This swaps the root page instead of pushing one, so there is no back navigation to this
        // page.
        Application.Current.MainPage = new NavigationPage(new LicensePage());
    }

    private async void OnSettingsClicked(object sender, EventArgs e)
    {
        await DisplayAlert("Settings", $"DBAOps API v1.0.0\n\nEdition: {App.Edition}\nLicense: {(string.IsNullOrEmpty(App.LicenseKey) ? "None" : App.LicenseKey.Substring(0, 10) + "...")}\n\n© 2026 VELRALIN INNOVATION EMPIRE™", "OK");
    }
}

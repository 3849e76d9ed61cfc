// Stand-in for MAUI's app host: it only remembers how to create the App.
using Microsoft.Maui.Controls;

namespace Microsoft.Maui.Hosting;

public class MauiApp
{
    internal Func<Application> CreateApp;

    public static MauiAppBuilder CreateBuilder() => new();
}

public class MauiAppBuilder
{
    internal readonly MauiApp App = new();

    public MauiApp Build() => App;
}

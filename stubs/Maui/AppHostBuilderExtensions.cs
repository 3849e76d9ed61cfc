// Stand-in for MAUI's UseMauiApp: tells the host which App to create.
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui.Controls.Hosting;

public static class AppHostBuilderExtensions
{
    public static MauiAppBuilder UseMauiApp<TApp>(this MauiAppBuilder builder) where TApp : Application, new()
    {
        builder.App.CreateApp = () => new TApp();
        return builder;
    }
}

// Stand-in for a MAUI platform: shows the app's page on the console; "N" taps button N, "N text" types into entry N, "q" quits.
using System.Collections.Concurrent;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui;

public static class ConsolePlatform
{
    public static void Run(MauiApp mauiApp)
    {
        var loop = new MainThread();
        SynchronizationContext.SetSynchronizationContext(loop);
        var app = mauiApp.CreateApp();
        Page shown = null;
        while (!app.Quitted)
        {
            var page = app.MainPage switch
            {
                Shell shell => Content(shell.Children.OfType<ShellContent>().First()),
                NavigationPage navigation => navigation.RootPage,
                var other => other
            };
            if (page != shown)
                (shown = page).OnAppearing();
            Console.WriteLine($"== {page.Title} ==");
            var controls = new List<Element>();
            Print(page, controls);
            var line = Console.ReadLine()?.Split(' ', 2);
            if (line == null || line[0] == "q")
                return;
            if (!int.TryParse(line[0], out var number) || number < 1 || number > controls.Count)
                continue;
            if (controls[number - 1] is Entry entry)
                entry.Text = line.Length > 1 ? line[1] : "";
            else
                ((Button)controls[number - 1]).SendClicked();
            loop.RunHandlers();
        }
    }

    private static Page Content(ShellContent content) => content.Page ??= (Page)content.ContentTemplate.CreateContent();

    private static void Print(Element element, List<Element> controls)
    {
        if (element is Label label)
            Console.WriteLine(label.Text);
        if (element is Button || element is Entry)
        {
            controls.Add(element);
            Console.WriteLine($"[{controls.Count}] " + (element is Entry entry ? $"{entry.Placeholder}: {entry.Text}" : ((Button)element).Text));
        }
        foreach (var child in element.Children)
            Print(child, controls);
    }

    // As MAUI's main thread: runs posted continuations until every async void handler has finished.
    private class MainThread : SynchronizationContext
    {
        private readonly BlockingCollection<Action> posted = new();
        private int running;

        public override void Post(SendOrPostCallback callback, object state) => posted.Add(() => callback(state));

        public override void OperationStarted() => Interlocked.Increment(ref running);

        public override void OperationCompleted() => Interlocked.Decrement(ref running);

        public void RunHandlers()
        {
            while (running > 0)
                posted.Take()();
        }
    }
}

// Stand-in for Microsoft.Maui.Controls: the elements and pages that the app and the XAML loader use. Nothing is drawn.
namespace Microsoft.Maui.Controls;

public class Element
{
    internal readonly List<Element> Children = new();
}

public class Application : Element
{
    internal bool Quitted;

    public Application() => Current = this;

    public static Application Current { get; private set; }

    public Page MainPage { get; set; }

    public void Quit() => Quitted = true;
}

public class Page : Element
{
    public string Title { get; set; }

    protected internal virtual void OnAppearing() { }

    /// <summary>
    /// Prints and completes at once, while MAUI's task completes only when the user dismisses the
    /// alert.
    /// </summary>
    public Task DisplayAlert(string title, string message, string cancel)
    {
        Console.WriteLine($"{title}: {message} ({cancel})");
        return Task.CompletedTask;
    }

    /// <summary>
    /// The placeholder is ignored here, while MAUI shows it in the prompt's entry.
    /// </summary>
    public Task<string> DisplayPromptAsync(string title, string message, string placeholder = null)
    {
        Console.WriteLine($"{title}: {message}");
        return Task.FromResult(Console.ReadLine());
    }
}

public class ContentPage : Page { }

public class Shell : Page { }

public class NavigationPage : Page
{
    public NavigationPage(Page root) => RootPage = root;

    public Page RootPage { get; }
}

public class ShellContent : Element
{
    internal Page Page;

    public DataTemplate ContentTemplate { get; set; }
}

public class DataTemplate
{
    private readonly Type type;

    public DataTemplate(Type type) => this.type = type;

    public object CreateContent() => Activator.CreateInstance(type);
}

public class Label : Element
{
    public string Text { get; set; }
}

public class Button : Element
{
    public string Text { get; set; }

    public event EventHandler Clicked;

    internal void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
}

public class Entry : Element
{
    public string Text { get; set; }

    public string Placeholder { get; set; }
}

public class Frame : Element { }

public class ResourceDictionary : Element { }

// Stand-in for MAUI's XAML loader: builds the element tree of a .xaml embedded in the app. Colours, layout and fonts are left aside.
using System.Xml.Linq;

namespace Microsoft.Maui.Controls.Xaml;

public static class Extensions
{
    /// <summary>
    /// Takes an embedded resource name and returns the named elements, unlike MAUI's LoadFromXaml,
    /// which takes XAML text and returns the view.
    /// </summary>
    public static Dictionary<string, Element> LoadFromXaml(Element view, string resource)
    {
        var names = new Dictionary<string, Element>();
        Build(Load(view, resource), view, view, names);
        return names;
    }

    private static XElement Load(Element view, string resource) =>
        XDocument.Load(view.GetType().Assembly.GetManifestResourceStream(resource) ?? throw new FileNotFoundException("XAML resource not found", resource)).Root;

    /// <summary>
    /// An unknown control tag becomes a plain Element here, where MAUI's loader throws.
    /// </summary>
    private static Type TypeOf(XName name, Element view) =>
        name.NamespaceName.StartsWith("clr-namespace:")
            ? view.GetType().Assembly.GetType(name.NamespaceName.Substring(14) + "." + name.LocalName)
            : typeof(Element).Assembly.GetType("Microsoft.Maui.Controls." + name.LocalName) ?? typeof(Element);

    private static void Build(XElement xml, Element element, Element view, Dictionary<string, Element> names)
    {
        foreach (var attribute in xml.Attributes())
        {
            var name = attribute.Name.LocalName;
            var property = element.GetType().GetProperty(name);
            var handler = element.GetType().GetEvent(name);
            if (name == "Name")
                names[attribute.Value] = element;
            else if (name == "Source" && element is ResourceDictionary)
                Build(Load(view, attribute.Value), element, view, names);
            else if (handler != null)
                handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, view, attribute.Value));
            else if (attribute.Value.StartsWith("{DataTemplate "))
            {
                var type = attribute.Value.Trim('{', '}').Split(' ')[1].Split(':');
                property.SetValue(element, new DataTemplate(TypeOf(xml.GetNamespaceOfPrefix(type[0]) + type[1], view)));
            }
            else if (property?.PropertyType == typeof(string))
                property.SetValue(element, attribute.Value);
        }
        foreach (var child in xml.Elements())
        {
            if (child.Name.LocalName.Contains('.'))
            {
                Build(child, element, view, names);
                continue;
            }
            var created = (Element)Activator.CreateInstance(TypeOf(child.Name, view));
            element.Children.Add(created);
            Build(child, created, view, names);
        }
    }
}

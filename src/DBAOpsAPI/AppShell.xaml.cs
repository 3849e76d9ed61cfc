/*
 * A shell page whose navigation is defined entirely by its XAML markup.
 */
namespace DBAOpsAPI;

public partial class AppShell : Shell
{
    public AppShell()
    {
        InitializeComponent();
    }
}

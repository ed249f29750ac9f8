// The stand-in host's start: starts the app, prints the texts of the page it shows and the USB
// drives it finds, and exits.
using memori.Services.USB;

namespace memori.Host;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 1 || !Directory.Exists(args[0]))
        {
            Console.Error.WriteLine("usage: Host <folder whose sub-folders act as USB drives>");
            return 2;
        }

        var host = HostApplication.Start(args[0]);
        var page = host.CurrentPage;
        Console.WriteLine($"Page: {page.GetType().Name}");
        if (!string.IsNullOrEmpty(page.Title))
        {
            Console.WriteLine($"Title: {page.Title}");
        }

        foreach (var element in page.GetVisualTreeDescendants())
        {
            if (element is Label label)
            {
                Console.WriteLine($"Label: {label.Text}");
            }
            else if (element is Button button)
            {
                Console.WriteLine($"Button: {button.Text}");
            }
        }

        foreach (var drive in host.Services.GetRequiredService<IUSBService>().GetUSBDrives())
        {
            Console.WriteLine($"USB drive: {drive}");
        }

        return 0;
    }
}

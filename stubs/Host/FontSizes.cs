// Stand-in for the platform's named font sizes ("Micro", "Large", ...), which XAML font sizes
// given by name need.
using Microsoft.Maui.Controls.Internals;

namespace memori.Host;

public class HostFontSizes : IFontNamedSizeService
{
    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
    {
        NamedSize.Micro => 10,
        NamedSize.Small or NamedSize.Caption => 12,
        NamedSize.Medium => 16,
        NamedSize.Large or NamedSize.Subtitle => 20,
        NamedSize.Title => 24,
        NamedSize.Header => 46,
        _ => 14
    };
}

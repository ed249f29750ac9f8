// Stand-in for the platform's folder picker: reads a folder path from standard input; an empty
// line, or none, answers nothing.
using memori.Services;

namespace memori.Host;

public class ConsoleFolderPicker : IFolderPicker
{
    public Task<string?> PickFolderAsync()
    {
        var line = Console.ReadLine();
        return Task.FromResult(string.IsNullOrWhiteSpace(line) ? null : line.Trim());
    }
}

// Stand-in for the USB drives: each folder inside the folder given to it is one plugged-in drive.
using memori.Services.USB;

namespace memori.Host;

public class FolderUSBService : IUSBService
{
    private readonly string drivesFolder;

    public FolderUSBService(string drivesFolder)
    {
        this.drivesFolder = drivesFolder;
    }

    public List<string> GetUSBDrives() => Directory.GetDirectories(drivesFolder).Order().ToList();
}

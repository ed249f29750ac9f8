namespace memori.Services.USB
{
    /// <summary>
    /// Finds the USB drives among this computer's drives.
    /// </summary>
    public class USBService : IUSBService
    {
        public List<string> GetUSBDrives() =>
            DriveInfo.GetDrives()
                .Where(drive => drive.IsReady && drive.DriveType == DriveType.Removable)
                .Select(drive => drive.RootDirectory.FullName)
                .ToList();
    }
}

namespace memori.Services.USB
{
    /// <summary>
    /// The USB drives plugged into this computer.
    /// </summary>
    public interface IUSBService
    {
        /// <summary>
        /// The root paths of the USB drives.
        /// </summary>
        List<string> GetUSBDrives();
    }
}

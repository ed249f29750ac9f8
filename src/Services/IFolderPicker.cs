namespace memori.Services
{
    /// <summary>
    /// Asks the user for a folder. The platform host hands it in.
    /// </summary>
    public interface IFolderPicker
    {
        /// <summary>
        /// The chosen folder's path, or null when none was chosen.
        /// </summary>
        Task<string?> PickFolderAsync();
    }
}

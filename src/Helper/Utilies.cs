namespace memori.Helper
{
    /// <summary>
    /// Folder and file routines shared by the view models and views.
    /// </summary>
    public static class Utilies
    {
        /// <summary>
        /// The extensions of the photos and videos that are copied.
        /// </summary>
        private static readonly HashSet<string> MediaExtensions = new(StringComparer.OrdinalIgnoreCase)
        {
            ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".heic", ".tif", ".tiff",
            ".mp4", ".mov", ".avi", ".mkv", ".wmv", ".m4v", ".3gp"
        };

        /// <summary>
        /// Skips what cannot be read, and hidden and system entries.
        /// </summary>
        private static readonly EnumerationOptions Recursive = new() { RecurseSubdirectories = true };

        /// <summary>
        /// The user's home folder.
        /// </summary>
        public static string HomeFolder => Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

        /// <summary>
        /// The full paths of the folders below the user's home folder, or null when that folder
        /// is not there.
        /// </summary>
        public static List<string>? GetDirectoryInfo =>
            Directory.Exists(HomeFolder) ? Directory.EnumerateDirectories(HomeFolder, "*", Recursive).ToList() : null;

        /// <summary>
        /// Copies every photo and video below each source folder into its target folder, keeping
        /// its path below the source. <paramref name="progress"/> gets the files copied and the
        /// files found, once they are counted and after each copy. A cancel stops between files.
        /// </summary>
        /// <returns>The files copied and the files found.</returns>
        public static (int Copied, int Total) CopyMedia(IEnumerable<(string Source, string Target)> folders,
            Action<int, int> progress, CancellationToken token)
        {
            var files = folders.SelectMany(folder => Directory.EnumerateFiles(folder.Source, "*", Recursive)
                    .Where(file => MediaExtensions.Contains(Path.GetExtension(file)))
                    .Select(file => (Source: file, Target: Path.Combine(folder.Target, Path.GetRelativePath(folder.Source, file)))))
                .ToList();
            progress(0, files.Count);

            var copied = 0;
            while (copied < files.Count && !token.IsCancellationRequested)
            {
                var (source, target) = files[copied];
                Directory.CreateDirectory(Path.GetDirectoryName(target)!);
                File.Copy(source, target, true);
                progress(++copied, files.Count);
            }

            return (copied, files.Count);
        }
    }
}

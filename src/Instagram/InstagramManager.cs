namespace memori.Instagram
{
    /// <summary>
    /// The Instagram account's sign-in state. The sign-in itself is Instagram's service: when it
    /// finishes, the access token it gives is stored in <see cref="TokenFilePath"/>.
    /// </summary>
    public class InstagramManager
    {
        /// <summary>
        /// A photo or video of the account.
        /// </summary>
        public class MediaResult
        {
        }

        /// <summary>
        /// The stored access token, beside the log in the local application data folder.
        /// </summary>
        public static string TokenFilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "memori_instagram_token");

        /// <summary>
        /// True when a signed-in access token is stored. The flags are the sign-in service's:
        /// no sign-in runs in this program, so they change nothing here.
        /// </summary>
        public static bool CheckAuthorization(bool showSignIn, bool renewToken) =>
            File.Exists(TokenFilePath) && File.ReadAllText(TokenFilePath).Trim() != "";
    }
}

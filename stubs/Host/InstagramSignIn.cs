// Stand-in for Instagram's sign-in service: stores an access token where a finished sign-in
// would, so that the app sees a signed-in account.
using memori.Instagram;

namespace memori.Host;

public static class InstagramSignIn
{
    public static void SignIn(string accessToken) => File.WriteAllText(InstagramManager.TokenFilePath, accessToken);
}

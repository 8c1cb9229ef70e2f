namespace GalteDor;

/// <summary>
/// The signed-in user. Sign-in is not part of this source: whoever signs a user in sets currentUser.
/// </summary>
public class ObsaRexUser
{
    public static ObsaRexUser currentUser;

    // The user's folder, under the personal folder.
    public String userFolder;
}

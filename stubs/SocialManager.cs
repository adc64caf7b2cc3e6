// Stand-in of the social profile service: the player's profile is always loaded.
public class SocialManager
{
	static SocialManager instance;

	public static SocialManager Instance
	{
		get
		{
			if (instance == null) instance = new SocialManager();
			return instance;
		}
	}

	public bool IsLoaded { get { return true; } }
}

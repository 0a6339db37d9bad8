/// <summary>
/// Plain data holder for one social account's profile fields.
/// </summary>
public class SocialUser {
	public string ID;
	public string Name;
	public string Email;
	
	public bool Male;
	public int Age;
	public string Country;

	public string UrlToPicture;
}

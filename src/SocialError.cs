/// <summary>
/// Carries no data; it has only a public parameterless constructor.
/// </summary>
public class SocialError {
	
	public SocialError() {}
	
}

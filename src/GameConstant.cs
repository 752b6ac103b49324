/// <summary>
/// Addresses the game shares: Facebook's share address for the developer's store page.
/// </summary>
public class GameConstant
{
	public const string facebookLink = "https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/developer?id=Sample+Studio";
}

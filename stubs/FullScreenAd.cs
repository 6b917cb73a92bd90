// Stand-in for the ad network's full-screen ad: no ad is fetched or drawn; it only says that one was shown.
public static class FullScreenAd
{
	public static void Show() { System.Console.WriteLine("[ad stand-in] full-screen ad shown"); }
}

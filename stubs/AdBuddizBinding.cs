// Stand-in for the AdBuddiz ad plugin, which can't be had here: it shows no ad and serves none; it
// only keeps what was asked of it, for the host to read.
public static class AdBuddizBinding {
	public static string publisherKey { get; private set; }
	public static bool adsCached { get; private set; }
	public static int adsAsked { get; private set; }

	public static void SetAndroidPublisherKey (string key) { publisherKey = key; }
	public static void CacheAds () { adsCached = true; }
	public static void ShowAd () { adsAsked++; }
}

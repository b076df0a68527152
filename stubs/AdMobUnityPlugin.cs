// Stand-in for the AdMob plug-in's Unity class. Ads are not rebuilt: it keeps and logs where the banner
// would go. It is not the plug-in's code.
using UnityEngine;

public static class AdMobUnityPlugin
{
	public static string horizontalPosition;
	public static string verticalPosition;

	public static void SetPosition(string horizontal, string vertical)
	{
		horizontalPosition = horizontal;
		verticalPosition = vertical;
		Debug.Log("AdMob banner at " + horizontal + ", " + vertical);
	}
}

// Stand-in for Unity Ads (not rebuilt): what the game calls.
namespace UnityEngine.Advertisements;

public static class Advertisement
{
    /// <summary>
    /// Only logs; real Unity Ads must be initialized before showing.
    /// </summary>
    public static void Show()
    {
        Debug.Log("Unity Ads interstitial shows");
    }
}

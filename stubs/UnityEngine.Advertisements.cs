// Stand-in for Unity Ads (UnityEngine.Advertisements), the ad network: only the members that the game
// calls. There is no network and no screen, so each video is logged as played and reported watched to
// the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(String placementId, ShowOptions showOptions)
        {
            Debug.Log("Ad video played: " + placementId);
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}

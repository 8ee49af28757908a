/*
 * Shows a rewarded video unless debug settings disable ads, and only a finished view adds
 * RewardForAd gold, saves and logs the total.
 */
using System;
using UnityEngine.Advertisements;

namespace Assets.Scripts
{
    /// <summary>
    /// Rewarded video ads: a video watched to the end gives RewardForAd gold.
    /// </summary>
    public class Ads
    {
        public const String RewardedVideoPlacementId = "rewardedVideo";

        /// <summary>
        /// Starts at zero, so a finished ad adds no gold until this is assigned.
        /// </summary>
        public static Int64 RewardForAd = 0;

        public static void ShowVideoAd()
        {
            if (DebugSettings.AdsDisabled)
            {
                DebugLogger.Log("Ads are disabled");
                return;
            }

            // The outcome arrives later through HandleShowResult, not as a return value.
            Advertisement.Show(RewardedVideoPlacementId, new ShowOptions { resultCallback = HandleShowResult });
        }

        private static void HandleShowResult(ShowResult result)
        {
            // Skipped or failed views give nothing and write nothing to disk.
            if (result == ShowResult.Finished)
            {
                Main.ChangeGold(RewardForAd);
                Save.WriteOnDisk();
                DebugLogger.Log("Ad watched, +" + RewardForAd + " gold! Current gold: " + Save.Gold);
            }
        }
    }
}

// Stand-in for the ad network's interstitial ad: no ad service is had here, so it only says
// that an ad would show.
using System;

namespace OrangeBoxes.Host
{
    /// <summary>
    /// Stand-in interstitial ad that prints one line.
    /// </summary>
    public class AdInterstitial : IAdInterstitial
    {
        /// <summary>
        /// Prints that an interstitial ad would show here.
        /// </summary>
        public void ShowAd()
        {
            Console.WriteLine("(an interstitial ad would show here)");
        }
    }
}

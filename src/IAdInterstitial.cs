namespace OrangeBoxes
{
    /// <summary>
    /// Interstitial ad, implemented by the phone platform with the ad network's interstitial.
    /// </summary>
    public interface IAdInterstitial
    {
        /// <summary>
        /// Shows a full screen ad.
        /// </summary>
        void ShowAd();
    }
}

using Xamarin.Forms;

namespace OrangeBoxes
{
    /// <summary>
    /// Banner ad view; the phone platform draws it.
    /// </summary>
    public class AdMobView : View
    {
    }
}

// Stand-in for the phone platform's Xamarin.Forms services: no phone or platform package runs
// here, so actions run on the calling thread and sizes and colours are plain values.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace OrangeBoxes.Host
{
    /// <summary>
    /// Stand-in platform services that let Xamarin.Forms run without a phone.
    /// </summary>
    public class PlatformServices : IPlatformServices
    {
        /// <summary>
        /// Everything runs on the calling thread.
        /// </summary>
        public bool IsInvokeRequired => false;

        /// <summary>
        /// The platform that the pages are shown on.
        /// </summary>
        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// The theme of the device.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        /// <summary>
        /// Runs the action at once.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action)
        {
            action();
        }

        /// <summary>
        /// Gives the loaded assemblies.
        /// </summary>
        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        /// <summary>
        /// Gives one plain font size for every named size.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            return 14;
        }

        /// <summary>
        /// Gives the default colour for every named colour.
        /// </summary>
        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        /// <summary>
        /// Not called here.
        /// </summary>
        public Ticker CreateTicker() => throw new NotSupportedException();

        /// <summary>
        /// Not called here.
        /// </summary>
        public string GetHash(string input) => throw new NotSupportedException();

        /// <summary>
        /// Not called here.
        /// </summary>
        public string GetMD5Hash(string input) => throw new NotSupportedException();

        /// <summary>
        /// Not called here.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        /// <summary>
        /// Not called here.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        /// <summary>
        /// Not called here.
        /// </summary>
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        /// <summary>
        /// Not called here.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        /// <summary>
        /// Not called here.
        /// </summary>
        public void QuitApplication() => throw new NotSupportedException();

        /// <summary>
        /// Not called here.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }
}

// Stand-in for the phone platform's system resources: the platform's own styles are not had
// here, so it gives an empty resource dictionary.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace OrangeBoxes.Host
{
    /// <summary>
    /// Stand-in system resources, which <see cref="Application"/> asks for when it is created.
    /// </summary>
    public class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// Gives an empty resource dictionary.
        /// </summary>
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}

// Stand-in for the phone platform's part of Xamarin.Forms: it sets up the services that the
// app needs to start and reads what a page shows, in place of drawing it.
using System.Collections.Generic;
using Xamarin.Forms;

namespace OrangeBoxes.Host
{
    /// <summary>
    /// Starts Xamarin.Forms without a phone and reads the visible labels and buttons of a page.
    /// </summary>
    public static class StandInPlatform
    {
        /// <summary>
        /// Sets the stand-in platform services and system resources, which a new Application needs.
        /// </summary>
        public static void Init()
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<Xamarin.Forms.Internals.ISystemResourcesProvider, SystemResourcesProvider>();
        }

        /// <summary>
        /// Gives the visible labels and buttons of an element, in the order the page shows them.
        /// </summary>
        public static List<View> VisibleViews(Element element)
        {
            var views = new List<View>();
            if (element is VisualElement visual && !visual.IsVisible)
                return views;
            if (element is Label || element is Button)
                views.Add((View)element);
            foreach (Element child in ((IElementController)element).LogicalChildren)
                views.AddRange(VisibleViews(child));
            return views;
        }
    }
}

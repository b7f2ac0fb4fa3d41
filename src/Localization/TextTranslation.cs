using System.Resources;

namespace OrangeBoxes.Localization
{
    /// <summary>
    /// Reads the texts of the app from AppResources.
    /// </summary>
    public static class TextTranslation
    {
        static readonly ResourceManager ResourceManager = new ResourceManager("OrangeBoxes.Localization.AppResources", typeof(TextTranslation).Assembly);

        /// <summary>
        /// Gets the text of a resource key in the current UI culture.
        /// </summary>
        public static string Translate(string key)
        {
            return ResourceManager.GetString(key);
        }
    }
}

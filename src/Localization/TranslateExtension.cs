using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OrangeBoxes.Localization
{
    /// <summary>
    /// XAML markup extension that gives the translated text of a resource key.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        /// <summary>
        /// The resource key.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gives the translated text of <see cref="Text"/>.
        /// </summary>
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return TextTranslation.Translate(Text);
        }
    }
}

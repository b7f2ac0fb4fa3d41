using System.Collections.Generic;
using System.Linq;
using OrangeBoxes.Host;
using OrangeBoxes.Localization;
using Xamarin.Forms;
using Xunit;

// Xamarin.Forms keeps static state (the current application, DependencyService).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OrangeBoxes.Tests
{
    /// <summary>
    /// Starts the app on the stand-in platform with empty progress and taps through it as a
    /// player does; it also counts the interstitial ads, with the page that asked for each.
    /// </summary>
    public class Player : IAdInterstitial
    {
        /// <summary>
        /// The app as the platform starts it.
        /// </summary>
        public readonly App App;
        /// <summary>
        /// The page that was current at each interstitial ad.
        /// </summary>
        public readonly List<Page> AdPages = new List<Page>();

        public Player()
        {
            StandInPlatform.Init();
            DependencyService.RegisterSingleton<IAdInterstitial>(this);
            App = new App();
        }

        /// <summary>
        /// The current page of the app's navigation page.
        /// </summary>
        public Page Page => ((NavigationPage)App.MainPage).CurrentPage;

        /// <summary>
        /// The visible buttons of the current page.
        /// </summary>
        public List<Button> Buttons => StandInPlatform.VisibleViews(Page).OfType<Button>().ToList();

        /// <summary>
        /// The boxes of the game grid, buttons without text.
        /// </summary>
        public List<Button> Boxes => Buttons.Where(button => string.IsNullOrEmpty(button.Text)).ToList();

        /// <summary>
        /// The move count that the game page shows.
        /// </summary>
        public string Moves => Page.FindByName<Label>("Lbl_Move").Text;

        /// <summary>
        /// The level number that the game page shows.
        /// </summary>
        public string Level => Page.FindByName<Label>("Lbl_Level").Text;

        /// <summary>
        /// Counts an interstitial ad.
        /// </summary>
        public void ShowAd()
        {
            AdPages.Add(Page);
        }

        /// <summary>
        /// The text of a level's button in the level list.
        /// </summary>
        public static string LevelText(int level)
        {
            return $"{TextTranslation.Translate("LblLevel")} {level}";
        }

        /// <summary>
        /// Taps the button whose text is the resource of the key, or the given text.
        /// </summary>
        public void Tap(string key)
        {
            string text = TextTranslation.Translate(key) ?? key;
            Buttons.Single(button => button.Text == text).SendClicked();
        }

        /// <summary>
        /// The box at a row and column of the game grid.
        /// </summary>
        public Button Box(int row, int column)
        {
            return Boxes.Single(box => Grid.GetRow(box) == row && Grid.GetColumn(box) == column);
        }

        /// <summary>
        /// Taps the boxes in order.
        /// </summary>
        public void TapBoxes(params (int row, int column)[] boxes)
        {
            foreach (var (row, column) in boxes)
                Box(row, column).SendClicked();
        }

        /// <summary>
        /// Opens level 1 from the main menu and wins it in one move.
        /// </summary>
        public void WinLevel1()
        {
            Tap("BtnStartGame");
            Tap(LevelText(1));
            TapBoxes((0, 0));
        }
    }
}

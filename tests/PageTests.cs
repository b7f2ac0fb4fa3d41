using System.Linq;
using OrangeBoxes.Helpers;
using OrangeBoxes.Host;
using OrangeBoxes.Localization;
using Xamarin.Forms;
using Xunit;

namespace OrangeBoxes.Tests
{
    public class PageTests
    {
        [Fact]
        public void MainMenu_StartGame_OpensLevelList()
        {
            var player = new Player();
            Assert.IsType<MainPage>(player.Page);

            player.Tap("BtnStartGame");

            Assert.IsType<NewGamePage>(player.Page);
        }

        [Fact]
        public void LevelList_NewPlayer_OnlyLevel1IsOpen_AndMainMenuReturns()
        {
            var player = new Player();
            player.Tap("BtnStartGame");

            // Level buttons are picked by their translated prefix, so buttons such as the main
            // menu one are left out of the count of 60.
            var levels = player.Buttons.Where(button => button.Text.StartsWith(TextTranslation.Translate("LblLevel"))).ToList();
            Assert.Equal(60, levels.Count);
            Assert.Equal(Player.LevelText(1), levels[0].Text);
            Assert.True(levels[0].IsEnabled);
            Assert.All(levels.Skip(1), level => Assert.False(level.IsEnabled));

            player.Tap("BtnMainMenu");
            Assert.IsType<MainPage>(player.Page);
        }

        [Fact]
        public void Play_TapFlipsRowAndColumnNeighboursButNotDisabledBox_AndAllOrangeWins()
        {
            var player = new Player();
            player.WinLevel1();
            player.Tap("BtnNextLevel");

            // Level 2 is "2 x 2 x B1": the box at row 1, column 1 is disabled.
            player.TapBoxes((0, 1));
            Assert.Equal(Color.DarkOrange, player.Box(0, 1).BackgroundColor);
            Assert.Equal(Color.DarkOrange, player.Box(0, 0).BackgroundColor);
            Assert.Equal(Color.DeepSkyBlue, player.Box(1, 0).BackgroundColor);
            Assert.Equal(Color.DarkGray, player.Box(1, 1).BackgroundColor);
            Assert.False(player.Box(1, 1).IsEnabled);
            Assert.Equal("1", player.Moves);

            // Trace from orange (0,0), orange (0,1), blue (1,0): tapping (0,0) turns its row and
            // column to blue, blue and orange; tapping (0,1) then turns (0,1) and (0,0) back to
            // orange, and the disabled (1,1) stays gray, so every box that can be tapped is
            // orange.
            player.TapBoxes((0, 0), (0, 1));

            var end = Assert.IsType<EndPage>(player.Page);
            Assert.True(end.Is_Success);
            // All three taps count, including the first one before the trace above.
            Assert.Equal(3, end.NumberOfMoves);
        }

        [Fact]
        public void Play_EndGame_OpensEndPageLost_AndSavesNothing()
        {
            var player = new Player();
            player.Tap("BtnStartGame");
            player.Tap(Player.LevelText(1));

            // Ending the game early must show the end page in its failed state and write no
            // progress: level 1 stays the active level and -1 shows that no move count is saved.
            player.Tap("BtnEndGame");

            var end = Assert.IsType<EndPage>(player.Page);
            Assert.True(end.Is_Fail);
            Assert.False(end.Is_Success);
            Assert.Equal(1, Settings.LastActiveLevel);
            Assert.Equal(-1, Settings.GetNumberOfMoves(1));
        }

        [Fact]
        public void EndScreen_Buttons_OpenNextLevelRestartNewGameAndBack()
        {
            var player = new Player();
            player.WinLevel1();

            player.Tap("BtnNextLevel");
            Assert.IsType<GamePage>(player.Page);
            Assert.Equal("2", player.Level);
            // Level 2 is 2 by 2, so four boxes.
            Assert.Equal(4, player.Boxes.Count);

            player.Tap("BtnEndGame");
            player.Tap("BtnRestartLevel");
            Assert.IsType<GamePage>(player.Page);
            Assert.Equal("2", player.Level);
            // Restarting keeps the same level and sets the move count back to 0.
            Assert.Equal("0", player.Moves);

            player.Tap("BtnEndGame");
            player.Tap("BtnNewGame");
            Assert.IsType<NewGamePage>(player.Page);

            player.Tap(Player.LevelText(2));
            player.Tap("BtnEndGame");
            // Back from the end page must land on the level list, so the game page it came from is
            // not what back returns to.
            player.App.MainPage.SendBackButtonPressed();
            Assert.IsType<NewGamePage>(player.Page);
        }

        [Fact]
        public void Localization_TextsComeFromResources()
        {
            var player = new Player();
            string[] keys = { "AppName", "MainLbl1", "MainLbl2", "MainLbl3", "BtnStartGame" };

            // Reads every visible label and button text of the main menu in the order the page
            // shows them.
            var texts = StandInPlatform.VisibleViews(player.Page).Select(view => view is Label label ? label.Text : ((Button)view).Text).ToList();

            Assert.Equal(keys.Select(TextTranslation.Translate), texts);
            // No text may be empty or be its own key, so a missing resource that would show the
            // raw key fails here.
            Assert.All(texts, text => Assert.False(string.IsNullOrEmpty(text) || keys.Contains(text)));
            player.Tap("BtnStartGame");
            Assert.Equal(TextTranslation.Translate("LblLevel") + " 1", player.Buttons[0].Text);
        }

        [Fact]
        public void Ads_WinningShowsOneInterstitialBeforeTheEndScreen()
        {
            var player = new Player();

            player.WinLevel1();

            // The single ad was counted while the game page was still current, so the win shows
            // the ad before the end page opens.
            Assert.IsType<GamePage>(Assert.Single(player.AdPages));
            Assert.IsType<EndPage>(player.Page);
        }
    }
}

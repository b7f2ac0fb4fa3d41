/*
 * Checks what a win saves through Settings and how the level list reads it back: winning unlocks
 * the next level, the first win saves a level's move count, a later win replaces it only with a
 * lower count, and replaying a won level does not move the active level.
 */
using OrangeBoxes.Helpers;
using Xunit;

namespace OrangeBoxes.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void WinningLevel1_UnlocksLevel2_AndListShowsLevel1Moves()
        {
            var player = new Player();
            player.WinLevel1();

            player.Tap("BtnNewGame");

            var buttons = player.Buttons;
            Assert.Equal(Player.LevelText(2), buttons[0].Text);
            Assert.True(buttons[0].IsEnabled);
            // Level 1 is the last of the 60 buttons, at index 59, and its text adds the one saved
            // move.
            Assert.Equal($"{Player.LevelText(1)} | {Localization.TextTranslation.Translate("LblMove")} 1", buttons[59].Text);
            Assert.True(buttons[59].IsEnabled);
        }

        [Fact]
        public void Win_FirstWinSavesCount_ReplaySavesOnlyALowerCount()
        {
            var player = new Player();
            player.WinLevel1();
            player.Tap("BtnNextLevel");

            // Level 2 is won in three moves, then replayed in one, then in three again.
            player.TapBoxes((0, 1), (0, 0), (0, 1));
            Assert.Equal(3, Settings.GetNumberOfMoves(2));
            // Winning level 2 makes level 3 the active level.
            Assert.Equal(3, Settings.LastActiveLevel);

            player.Tap("BtnRestartLevel");
            player.TapBoxes((0, 0));
            Assert.Equal(1, Settings.GetNumberOfMoves(2));

            player.Tap("BtnRestartLevel");
            player.TapBoxes((0, 1), (0, 0), (0, 1));
            // The replay in three moves leaves the saved 1, because only a lower count replaces
            // it, and the active level stays at 3.
            Assert.Equal(1, Settings.GetNumberOfMoves(2));
            Assert.Equal(3, Settings.LastActiveLevel);
        }
    }
}

using Xamarin.Forms;

namespace OrangeBoxes.Helpers
{
    /// <summary>
    /// The player's progress, kept in the application's properties.
    /// </summary>
    public static class Settings
    {
        const string LastActiveLevelKey = "LastActiveLevel";
        const string NumberOfMovesKey = "NumberOfMoves_";

        /// <summary>
        /// The level the player is on; levels below it are completed, levels above it locked.
        /// </summary>
        public static int LastActiveLevel
        {
            get => Get(LastActiveLevelKey, 1);
            set => Set(LastActiveLevelKey, value);
        }

        /// <summary>
        /// Gets the move count saved for a level, or -1 when none is saved.
        /// </summary>
        public static int GetNumberOfMoves(int level)
        {
            return Get(NumberOfMovesKey + level, -1);
        }

        /// <summary>
        /// Saves the move count for a level.
        /// </summary>
        public static void SetNumberOfMoves(int level, int move)
        {
            Set(NumberOfMovesKey + level, move);
        }

        static int Get(string key, int defaultValue)
        {
            return Application.Current.Properties.TryGetValue(key, out object value) ? (int)value : defaultValue;
        }

        static void Set(string key, int value)
        {
            Application.Current.Properties[key] = value;
            Application.Current.SavePropertiesAsync();
        }
    }
}

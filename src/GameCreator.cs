using System;
using System.Collections.Generic;

namespace OrangeBoxes
{
    /// <summary>
    /// Creates the game from a game code list.
    /// </summary>
    public class GameCreator
    {
        // list of coordinates in this order could arbitrarily set filled spaces
        List<String> RowCoordinates = new List<String>() { "A", "B", "C", "D", "E", "F","G", "H", "I", "J" , "K", "L", "M", "N", "O", "P", "Q", "R", "X", "S", "T", "U", "V", "W", "Y", "Z" };

        // list of game codes in the form of: vertical: H, horizontal: W, and a list of the filled in spaces
        List<String> Game_Codes = new List<String>() {
            // 1-10
            "1 x 2 x 00", "2 x 2 x B1", "3 x 3 x A0-A2-C0-C2", "2 x 2 x A0-B1", "2 x 3 x A1-B1", "2 x 3 x A1-B2", "2 x 3 x 00", "2 x 3 x B1", "3 x 3 x A2-B1-C0", "3 x 3 x A2-C0-C1",
            // 11-20
            "4 x 3 x B2",  "4 x 3 x A1-B1", "2 x 2 x 00", "3 x 3 x A0-A2", "4 x 4 x B1-B3-D2", "4 x 4 x C0-B3", "4 x 4 x D1", "5 x 3 x B1-C1", "3 x 3 x 00", "4 x 3 x A2-D0",
            // 21-30
            "4 x 3 x A1-A2-B2", "4 x 4 x A3-C1-D1", "4 x 4 x C0-C3", "3 x 3 x A1", "4 x 2 x C1", "3 x 3 x B1", "4 x 4 x A3-B2-C1-D0", "4 x 4 x D3", "4 x 4 x 00", "5 x 5 x D0-D1-D2",
            // 31-40
            "5 x 4 x C1", "4 x 4 x A0-A3", "5 x 3 x A2", "5 x 3 x 00", "5 x 5 x D4", "5 x 3 x D2-E2", "5 x 5 x A2-B2", "5 x 5 x B3-B4", "5 x 4 x C0-D0", "5 x 4 x B2-E3",
            // 41-50
            "4 x 3 x 00", "6 x 4 x E2-E3-F2-F3", "6 x 4 x A2-B2-C2-D2", "6 x 3 x D1-E1-F1", "6 x 4 x C0-C1-C2", "6 x 4 x D0-C1-B2", "6 x 3 x B1-E1", "6 x 4 x E2-F2", "6 x 5 x E0-F0", "6 x 4 x A0-B3",
            // 51-60
            "6 x 5 x D2-E2-F2", "6 x 3 x B1", "6 x 3 x D2", "6 x 4 x E3", "6 x 4 x 00", "6 x 5 x B0", "6 x 5 x 00", "5 x 4 x 00",  "5 x 5 x 00",  "6 x 6 x 00",
        };

        /// <summary>
        /// Decode the game code to get the height, width and a list of filled in coordinates.
        /// </summary>
        /// <param name="gameCode"></param>
        /// <returns></returns>
        public Tuple<int, int, List<KeyValuePair<int, int>>> Decode(String gameCode)
        {
            // coordinates of filled in spaces in the game
            List<KeyValuePair<int, int>> filledSpaces = new List<KeyValuePair<int, int>>();
            // split and get game dimensions
            String[] gameCodeSplit = gameCode.Replace(" ","").Split('x');
            // Codes must have exactly two 'x' separators after spaces are removed, e.g. "4 x 3 x
            // A1-B1" splits into "4", "3" and "A1-B1"; a non-number or missing part throws.
            int gameHeight = int.Parse(gameCodeSplit[0]);
            int gameWidth = int.Parse(gameCodeSplit[1]);

            // get filled in spaces if they exist
            if (gameCodeSplit[2] != "00")
            {
                // get list of all fill in spaces
                String[] filledInSpaces = gameCodeSplit[2].Split('-');

                // convert to coordinates (row and column in list)
                foreach (String space in filledInSpaces)
                {
                    // The letter's position in RowCoordinates, not its alphabet order, sets the
                    // row, so "X" maps to 18 and "S" to 19; a letter not in the list gives -1.
                    // Only the first character is read, so each space must be one letter followed
                    // by digits, e.g. "B3" gives row 1, column 3.
                    int row = RowCoordinates.IndexOf(space.Substring(0,1));
                    int col = int.Parse(space.Substring(1));
                    filledSpaces.Add(new KeyValuePair<int, int>(row, col));
                }
            }

            // return tuple with height, width and a list of the coordinates of the filled in spaces
            return Tuple.Create(gameHeight, gameWidth, filledSpaces);
        }

        /// <summary>
        /// Get a list of all game codes
        /// </summary>
        /// <returns></returns>
        public List<String> GetGameCodes()
        {
            // Returns the list itself, so changes by the caller alter the levels used by
            // GetNextLevel.
            return Game_Codes;
        }

        /// <summary>
        /// Gets the next game code for current level
        /// </summary>
        /// <param name="gameCode"></param>
        /// <returns>game code of next level or null if last level</returns>
        public String GetNextLevel(String gameCode)
        {
            // An unknown code gives -1, so this returns the first level; the last code gives null.
            // IndexOf finds the first match, so a code listed twice always resolves to its first
            // position.
            int currentLevel = Game_Codes.IndexOf(gameCode);
            if (currentLevel != Game_Codes.Count-1)
                return Game_Codes[currentLevel + 1];
            else
                return null;
        }
    }
}

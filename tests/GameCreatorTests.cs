using System.Collections.Generic;
using Xunit;

namespace OrangeBoxes.Tests
{
    public class GameCreatorTests
    {
        [Fact]
        public void Decode_ReadsSizeAndFilledBoxes()
        {
            var gameCreator = new GameCreator();

            var filled = gameCreator.Decode("5 x 3 x D2-E0");
            // A code ending in 00 must give the two sizes and no box pairs at all.
            var empty = gameCreator.Decode("2 x 3 x 00");

            Assert.Equal(5, filled.Item1);
            Assert.Equal(3, filled.Item2);
            Assert.Equal(new[] { new KeyValuePair<int, int>(3, 2), new KeyValuePair<int, int>(4, 0) }, filled.Item3);
            Assert.Equal(2, empty.Item1);
            Assert.Equal(3, empty.Item2);
            Assert.Empty(empty.Item3);
        }

        [Fact]
        public void GetNextLevel_OfLastCode_IsNull()
        {
            var gameCreator = new GameCreator();
            var codes = gameCreator.GetGameCodes();

            // Taking the last entry of the list checks that no level follows the final code.
            Assert.Null(gameCreator.GetNextLevel(codes[codes.Count - 1]));
        }
    }
}

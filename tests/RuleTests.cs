/*
 * Checks which levels WriteBinary refuses and the bytes it writes. Each test builds a level from
 * index and tile pairs, exports it to a temp file and reads the file back.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace SlideLevelEditor.Tests
{
    public class RuleTests
    {

        /// <summary>
        /// xUnit makes a new instance for each test, so the list is rebuilt before every one.
        /// </summary>
        public RuleTests()
        {
            // The program fills TileStore.TileList when it creates its window.
            new FormMain().Dispose();
        }

        private static SlideLevel LevelWith(params int[] indexAndTile)
        {
            var level = new SlideLevel();
            for (int i = 0; i < indexAndTile.Length; i += 2)
            {
                level.TileMap[indexAndTile[i]] = (byte)indexAndTile[i + 1];
            }
            return level;
        }

        // Returns WriteBinary's text and the written file, or null where none was written.
        private static byte[] Export(SlideLevel level, out string result)
        {
            // Deleting the temp file first lets File.Exists show whether WriteBinary wrote one.
            string file = Path.GetTempFileName();
            File.Delete(file);
            result = level.WriteBinary(file);
            byte[] bin = File.Exists(file) ? File.ReadAllBytes(file) : null;
            File.Delete(file);
            return bin;
        }

        [Fact]
        public void ValidationNeedsOneHeroAndPortalPairs()
        {
            string result;
            // Having no S or two S tiles fails the hero rule, and one A or three C tiles fails the
            // portal rule. A lone S gives a null text and a file.
            Assert.Null(Export(LevelWith(), out result));
            Assert.Equal("You need 1 Hero :-)", result);
            Assert.Null(Export(LevelWith(85, 'S', 86, 'S'), out result));
            Assert.Equal("You need 1 Hero :-)", result);
            Assert.Null(Export(LevelWith(85, 'S', 41, 'A'), out result));
            Assert.Equal("You need 2 corresponding portals", result);
            Assert.Null(Export(LevelWith(85, 'S', 41, 'C', 42, 'C', 43, 'C'), out result));
            Assert.Equal("You need 2 corresponding portals", result);
            Assert.NotNull(Export(LevelWith(85, 'S'), out result));
            Assert.Null(result);
        }

        [Fact]
        public void HeaderHoldsStartPortalOffsetsAndFruits()
        {
            string result;
            var level = LevelWith(85, 'S', 41, 'A', 125, 'A', 210, 'C', 248, 'C',
                300, 'F', 301, '2', 302, '3', 303, '4', 304, '5', 305, '6', 306, '7', 307, 'G');
            byte[] bin = Export(level, out result);
            Assert.Equal(new byte[] { (byte)'L', 2, 20, 24, 16, 16, 248, 8 }, bin.Take(8));
            Assert.Equal(new byte[] { 6, 0 }, bin.Skip(15).Take(2));
            // The whole 20-byte header must equal HeaderBytes from CheckAndGenerateLevelPatch.
            Assert.Equal(level.CheckAndGenerateLevelPatch().HeaderBytes, bin.Take(20));

            level = LevelWith(0, 'S');
            for (int i = 1; i <= 255; i++)
            {
                level.TileMap[i] = (byte)'F';
            }
            bin = Export(level, out result);
            Assert.Equal(new byte[] { 255, 0 }, bin.Skip(15).Take(2));
            Assert.Equal(level.CheckAndGenerateLevelPatch().HeaderBytes, bin.Take(20));
        }

        [Fact]
        public void MapBytesAreShiftedRemappedAndNamed()
        {
            string result;
            var level = LevelWith(85, 'S', 41, 'A', 125, 'A', 210, 'C', 248, 'C', 300, ' ', 301, '0', 302, 'Z');
            level.LevelName = "AB 0";
            var z = TileStore.TileList.First(t => t.CharIndex == 'Z');
            // The tile is shared through TileStore, so Invers is reset in finally even if the
            // export throws.
            z.Invers = true;
            byte[] map;
            try
            {
                map = Export(level, out result).Skip(20).ToArray();
            }
            finally
            {
                z.Invers = false;
            }

            Assert.Equal(960, map.Length);
            // The first map row holds the name from byte 5, each character less 32: 'A' gives 33,
            // 'B' 34, space 0 and '0' 16.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 33, 34, 0, 16, 0 }, map.Take(10));
            Assert.Equal(0, map[40 + 85]);
            // Portal pairs are renumbered from 33: the A pair becomes 33 and 34, and the C pair 35
            // and 36.
            Assert.Equal(new byte[] { 33, 34, 35, 36 }, new[] { map[40 + 41], map[40 + 125], map[40 + 210], map[40 + 248] });
            // The inverted Z gets 128 added to 90 - 32.
            Assert.Equal(new byte[] { 0, 16, 58 + 128 }, map.Skip(40 + 300).Take(3));
            // Only the portals, '0' and Z stay nonzero, because the start cell is cleared and the
            // space maps to 0.
            Assert.Equal(6, map.Skip(40).Count(b => b != 0));
        }

    }
}

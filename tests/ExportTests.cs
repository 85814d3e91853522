/*
 * Runs the built editor under mono with -export on a level saved as XML, and checks the binary it
 * writes next to that file. Tests run one at a time because other tests replace and change the
 * static TileStore.TileList.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SlideLevelEditor.Tests
{
    public class ExportTests
    {

        [Fact]
        public void ExportCommandWritesTheBinaryBesideTheLevel()
        {
            // A space in the folder, as in "My Levels", must not cut the path.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + " levels");
            Directory.CreateDirectory(dir);
            string xml = Path.Combine(dir, "one.xml");
            var level = new SlideLevel();
            level.LevelName = "ONE";
            level.TileMap[85] = (byte)'S';
            level.TileMap[41] = (byte)'A';
            level.TileMap[125] = (byte)'A';
            level.TileMap[200] = (byte)'F';
            level.TileMap[201] = (byte)'2';
            level.TileMap[300] = (byte)'Z';
            SlideLevel.WriteXML(level, xml);

            string exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "SlideLevelEditor.exe");
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" -export \"" + xml + "\"");
            start.UseShellExecute = false;
            using (var process = Process.Start(start))
            {
                // WaitForExit returns false after 60 seconds, so a hung process fails the test
                // instead of blocking it.
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }

            byte[] bin = File.ReadAllBytes(Path.Combine(dir, "one.bin"));
            Assert.Equal(980, bin.Length);
            Assert.Equal(new byte[] { (byte)'L', 2, 20, 24, 16, 16 }, new[] { bin[0], bin[1], bin[2], bin[3], bin[4], bin[5] });
            Assert.Equal(2, bin[15]);
            // The name row starts the map after the 20-byte header; ONE sits from byte 5, each
            // letter less 32, so 'O' 79 gives 47.
            Assert.Equal(new byte[] { 47, 46, 37 }, new[] { bin[20 + 5], bin[20 + 6], bin[20 + 7] });
            // The Z at cell 300 lands one 40-byte row after the name row, and its byte is 90 - 32
            // = 58.
            Assert.Equal(90 - 32, bin[20 + 40 + 300]);
            Directory.Delete(dir, true);
        }

    }
}

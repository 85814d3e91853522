/*
 * Drives FormMain through its controls without showing it, as a user would. Then checks the level,
 * the name box, and the pixels the grid paints after saving and loading XML.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SlideLevelEditor.Tests
{
    public class WindowTests
    {

        // Picks the tile in the list and left-clicks the grid cell, as a user does.
        private static void PlaceTile(FormMain form, char tile, int col, int row)
        {
            ((ListBox)form.Controls["listBoxTiles"]).SelectedItem = TileStore.TileList.First(t => t.CharIndex == tile);
            // OnMouseClick is protected, so it is invoked by reflection; it raises MouseClick and
            // runs the form's handler. Adding 3 keeps the point inside the cell: column 5 gives x
            // 83, and 83 / 16 = 5.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form.Controls["pictureBoxGrid"], new object[] { new MouseEventArgs(MouseButtons.Left, 1, col * 16 + 3, row * 16 + 3, 0) });
        }

        [Fact]
        public void GridClickAndNameBoxEditTheLevel()
        {
            using (var form = new FormMain())
            {
                PlaceTile(form, 'S', 5, 2);
                form.Controls["textBoxName"].Text = "FIRST";

                // Column 5, row 2 is cell 5 + 2 * 40 = 85.
                Assert.Equal((byte)'S', form.Level.TileMap[85]);
                Assert.Equal(1, form.Level.TileMap.Count(b => b != 0));
                Assert.Equal("FIRST", form.Level.LevelName);
            }
        }

        [Fact]
        public void SavedLevelOpensAgainInTheGridAndNameBox()
        {
            string file = Path.GetTempFileName();
            using (var form = new FormMain())
            {
                PlaceTile(form, 'A', 3, 1);
                form.Controls["textBoxName"].Text = "SAVED";
                SlideLevel.WriteXML(form.Level, file);
            }

            using (var form = new FormMain())
            {
                form.LoadLevel(file);

                Assert.Equal("SAVED", form.Controls["textBoxName"].Text);
                Assert.Equal((byte)'A', form.Level.TileMap[43]);
                var grid = form.Controls["pictureBoxGrid"];
                using (var shown = new Bitmap(grid.Width, grid.Height))
                {
                    // Drawing makes the grid run its Paint handler. Cell (3, 1) spans x 48 to 63,
                    // so its middle shows the A glyph, while the empty cell to its left keeps the
                    // black background.
                    grid.DrawToBitmap(shown, new Rectangle(0, 0, grid.Width, grid.Height));
                    Assert.NotEqual(Color.Black.ToArgb(), shown.GetPixel(48 + 8, 16 + 8).ToArgb());
                    Assert.Equal(Color.Black.ToArgb(), shown.GetPixel(32 + 8, 16 + 8).ToArgb());
                }
            }
            File.Delete(file);
        }

    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using SlideLevelEditor.Properties;

namespace SlideLevelEditor
{
    /// <summary>
    /// The editor's main window. It holds the level being edited; -export uses it without showing it.
    /// </summary>
    public partial class FormMain : Form
    {

        // Each 8 by 8 glyph is drawn twice its size on the grid.
        private const int CellSize = 16;

        public FormMain()
        {
            InitializeComponent();
            Level = new SlideLevel();
            FillTileList();
            listBoxTiles.Items.AddRange(TileStore.TileList.ToArray());
            listBoxTiles.SelectedIndex = 0;
            textBoxName.Text = Level.LevelName;
        }

        private SlideLevel _level;
        public SlideLevel Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public void LoadLevel(string fileName)
        {
            Level = SlideLevel.ReadXML(fileName);
            textBoxName.Text = Level.LevelName;
            pictureBoxGrid.Invalidate();
        }

        /// <summary>
        /// One tile per character the export remaps: ' ' to '9' and 'A' to 'Z'. Glyph n = code - 32
        /// of the font image, 16 glyphs of 8 by 8 a row.
        /// </summary>
        private static void FillTileList()
        {
            Bitmap font = Resources.fontImage;
            TileStore.TileList = new List<LevelTile>();
            for (int code = 32; code <= 90; code++)
            {
                if (code > 57 && code < 65)
                {
                    continue;
                }
                int n = code - 32;
                var tile = new LevelTile();
                tile.CharIndex = (char)code;
                tile.Image = font.Clone(new Rectangle((n % 16) * 8, (n / 16) * 8, 8, 8), font.PixelFormat);
                TileStore.TileList.Add(tile);
            }
        }

        /// <summary>
        /// Shows the dialog with the filter and returns the chosen file, or null when cancelled.
        /// </summary>
        private static string AskFileName(FileDialog dialog, string filter)
        {
            using (dialog)
            {
                dialog.Filter = filter;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            Level.LevelName = textBoxName.Text;
        }

        private void pictureBoxGrid_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            for (int i = 0; i < Level.TileMap.Length; i++)
            {
                // A zero cell has no tile and stays empty.
                var tile = TileStore.TileList.FirstOrDefault(t => t.CharIndex == Level.TileMap[i]);
                if (tile != null)
                {
                    e.Graphics.DrawImage(tile.Image, (i % 40) * CellSize, (i / 40) * CellSize, CellSize, CellSize);
                }
            }
        }

        private void pictureBoxGrid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var tile = (LevelTile)listBoxTiles.SelectedItem;
                Level.TileMap[e.X / CellSize + (e.Y / CellSize) * 40] = (byte)tile.CharIndex;
                pictureBoxGrid.Invalidate();
            }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            string fileName = AskFileName(new OpenFileDialog(), "Level (*.xml)|*.xml");
            if (fileName != null)
            {
                LoadLevel(fileName);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string fileName = AskFileName(new SaveFileDialog(), "Level (*.xml)|*.xml");
            if (fileName != null)
            {
                SlideLevel.WriteXML(Level, fileName);
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            string fileName = AskFileName(new SaveFileDialog(), "Level binary (*.bin)|*.bin");
            if (fileName != null)
            {
                // WriteBinary returns the validation text without showing it.
                string r = Level.WriteBinary(fileName);
                if (r != null)
                {
                    MessageBox.Show(r);
                }
            }
        }

    }
}

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SlideLevelEditor.Properties;

namespace SlideLevelEditor
{
    /// <summary>
    /// The editor's main window. It holds the level being edited; -export uses it without showing it.
    /// </summary>
    public partial class FormMain : Form
    {

        public FormMain()
        {
            InitializeComponent();
            Level = new SlideLevel();
            FillTileList();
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

    }
}

/*
 * Models an editable level as a 40 by 23 map of character codes plus a name and values derived
 * from the map, and moves it between the editor, XML files and the binary export.
 * CheckAndGenerateExtendedLevelData scans the map, fills the start, portal and fruit properties
 * and returns an error text or null. CheckAndGenerateLevelPatch runs that check, then builds a
 * 960-byte LevelPatch by shifting the map down one row, writing the name into the top row and
 * remapping each code. WriteBinary chains both and writes the header and bytes to disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SlideLevelEditor
{
    public class SlideLevel
    {

        public SlideLevel()
        {
            LevelName = "LEVEL1";
            // Cells are stored row by row, so column c, row r is at index c + r * 40; 0 is the
            // empty cell.
            TileMap = new byte[40 * 23];
            for (int l = 0; l < 23; l++) { //Level Rows
                for (int i = 0; i < 40; i++) { //Level Cols
                    TileMap[i + (l * 40)] = 0;
                }
            }
        }

        private string _levelName;
        public string LevelName
        {
            get { return _levelName; }
            set { _levelName = value; }
        }

        private byte[] _tileMap;
        public byte[] TileMap
        {
            get { return _tileMap; }
            set { _tileMap = value; }
        }

        /// <summary>
        /// Filled by CheckAndGenerateExtendedLevelData as second cell minus first, 4 per column and
        /// 8 per row; the old values stay when a pair is absent.
        /// </summary>
        private int _portalABOffsetX;
        public int PortalABOffsetX
        {
            get { return _portalABOffsetX; }
            set { _portalABOffsetX = value; }
        }

        private int _portalABOffsetY;
        public int PortalABOffsetY
        {
            get { return _portalABOffsetY; }
            set { _portalABOffsetY = value; }
        }

        private int _portalCDOffsetX;
        public int PortalCDOffsetX
        {
            get { return _portalCDOffsetX; }
            set { _portalCDOffsetX = value; }
        }

        private int _portalCDOffsetY;
        public int PortalCDOffsetY
        {
            get { return _portalCDOffsetY; }
            set { _portalCDOffsetY = value; }
        }

        private int _portalXXOffsetX;
        public int PortalXXOffsetX
        {
            get { return _portalXXOffsetX; }
            set { _portalXXOffsetX = value; }
        }

        private int _portalXXOffsetY;
        public int PortalXXOffsetY
        {
            get { return _portalXXOffsetY; }
            set { _portalXXOffsetY = value; }
        }

        /// <summary>
        /// Set from the single 'S' cell as column times 4 and (row + 1) times 8; the extra row
        /// matches the one-row shift when the map is copied into the patch.
        /// </summary>
        private int _startPositionX;
        public int StartPositionX
        {
            get { return _startPositionX; }
            set { _startPositionX = value; }
        }

        private int _startPositionY;
        public int StartPositionY
        {
            get { return _startPositionY; }
            set { _startPositionY = value; }
        }

        /// <summary>
        /// Count of all 'F', '2', '3', '4', '5' and '6' cells, recomputed on every check.
        /// </summary>
        private int _numberOfFruits;
        public int NumberOfFruits
        {
            get { return _numberOfFruits; }
            set { _numberOfFruits = value; }
        }

        /// <summary>
        /// Returns null on success or an error text. A failed map check is returned without a
        /// dialog; an exception while building or writing is shown in a message box and also
        /// returned. The file is the 20-byte header followed by the 960 level bytes, 980 bytes in
        /// all.
        /// </summary>
        public string WriteBinary(string fileName)
        {
            var res = CheckAndGenerateExtendedLevelData();
            if (res != null)
            {
                return res;
            }

            try
            {
                var newLevelPatch = CheckAndGenerateLevelPatch();
                if (newLevelPatch != null)
                {
                    var localBuffer = new List<byte>();
                    localBuffer.Add((byte)'L');
                    localBuffer.Add(2);
                    localBuffer.Add(newLevelPatch.PositionX);
                    localBuffer.Add(newLevelPatch.PositionY);
                    localBuffer.Add(newLevelPatch.PortalABOffsetX);
                    localBuffer.Add(newLevelPatch.PortalABOffsetY);
                    localBuffer.Add(newLevelPatch.PortalCDOffsetX);
                    localBuffer.Add(newLevelPatch.PortalCDOffsetY);
                    localBuffer.Add(newLevelPatch.PortalGHOffsetX);
                    localBuffer.Add(newLevelPatch.PortalGHOffsetY);
                    localBuffer.Add(newLevelPatch.MonsterPositionX);
                    localBuffer.Add(newLevelPatch.MonsterPositionY);
                    // Low byte then high byte; the patch builder sets BonusLevelJump to 0, so both
                    // are 0.
                    localBuffer.Add((byte)(newLevelPatch.BonusLevelJump % 256));
                    localBuffer.Add((byte)(newLevelPatch.BonusLevelJump / 256));
                    localBuffer.Add(newLevelPatch.HasKeys);
                    localBuffer.Add((byte)(newLevelPatch.NumberOfFruits % 256));
                    localBuffer.Add((byte)(newLevelPatch.NumberOfFruits / 256));
                    // Three zero bytes close the 20-byte header.
                    localBuffer.Add(0);
                    localBuffer.Add(0);
                    localBuffer.Add(0);

                    localBuffer.AddRange(newLevelPatch.LevelBytes);

                    File.WriteAllBytes(fileName, localBuffer.ToArray());

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Write Error:");
                return ex.Message;
            }

            return null;
        }

        /// <summary>
        /// Serializes the public read/write properties with XmlSerializer, replacing any existing
        /// file. Errors are shown in a message box and swallowed; nothing is reported to the
        /// caller.
        /// </summary>
        public static void WriteXML(SlideLevel level, string fileName)
        {

            try
            {
                XmlSerializer s = new XmlSerializer(typeof(SlideLevel));
                using (FileStream w = File.Create(fileName))
                {
                    s.Serialize(w, level);
                    w.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Write Error:");
            }

        }

        /// <summary>
        /// Never returns null: if the file cannot be read or parsed, the error is shown and a new
        /// default level named LEVEL1 with an empty map is returned.
        /// </summary>
        public static SlideLevel ReadXML(string fileName)
        {
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(SlideLevel));

                using (TextReader r = new StreamReader(fileName))
                {
                    SlideLevel level = (SlideLevel)s.Deserialize(r);
                    r.Close();

                    return level;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Read Error:");
            }
            return new SlideLevel();
        }

        /// <summary>
        /// On a failed map check the message is shown and null is returned.
        /// </summary>
        public LevelPatch CheckAndGenerateLevelPatch()
        {
            string r = CheckAndGenerateExtendedLevelData();
            if (r != null)
            {
                MessageBox.Show(r);
                return null;
            }
            var newLevelPatch = new LevelPatch();
            // 960 bytes are 24 rows of 40; the 920 map bytes are copied from offset 40, so map row
            // r becomes patch row r + 1 and row 0 is left for the name. A TileMap shorter than 920
            // bytes, for example from an edited XML file, makes BlockCopy throw.
            newLevelPatch.LevelBytes = new byte[960];
            System.Buffer.BlockCopy(TileMap, 0, newLevelPatch.LevelBytes, 40, newLevelPatch.LevelBytes.Length - 40);
            newLevelPatch.PositionX = (byte)StartPositionX;
            newLevelPatch.PositionY = (byte)StartPositionY;
            for (int i = 0; i < 40; i++)
            {
                newLevelPatch.LevelBytes[i] = 0;
            }

            newLevelPatch.PortalABOffsetX = (byte)PortalABOffsetX;
            newLevelPatch.PortalABOffsetY = (byte)PortalABOffsetY;

            // When exactly two 'A' cells are found, the cell at idx[1] is relabelled 'B' so the
            // two ends get different codes; 'C' and 'D' are handled the same way below.
            var idx = newLevelPatch.LevelBytes.Locate(new byte[] { (byte)'A' });

            if (idx.Count() == 2)
            {

                newLevelPatch.LevelBytes[idx[1]] = (byte)'B';
            }

            newLevelPatch.PortalCDOffsetX = (byte)PortalCDOffsetX;
            newLevelPatch.PortalCDOffsetY = (byte)PortalCDOffsetY;

            idx = newLevelPatch.LevelBytes.Locate(new byte[] { (byte)'C' });

            if (idx.Count() == 2)
            {

                newLevelPatch.LevelBytes[idx[1]] = (byte)'D';
            }

            newLevelPatch.NumberOfFruits = (short)NumberOfFruits;
            // This builder always writes these header fields as 0.
            newLevelPatch.MonsterPositionX = 0;
            newLevelPatch.MonsterPositionY = 0;
            newLevelPatch.HasKeys = 0;
            newLevelPatch.BonusLevelJump = 0;

            // Remaps every byte to its export code. A nonzero byte must match a CharIndex in
            // TileStore.TileList, including the 'B' and 'D' set above, or First throws. 'S'
            // becomes 0; codes 32 to 57 and 65 to 90 drop by 32, others are kept; an inverted tile
            // adds 128. For example 'A' (65) gives 33, or 161 when inverted, and '0' (48) gives
            // 16.
            for (int i = 0; i < newLevelPatch.LevelBytes.Length; i++)
            {

                byte tileIdx = newLevelPatch.LevelBytes[i];

                var inversTile = false;
                if (tileIdx > 0)
                {
                    var firstTile = TileStore.TileList.Where(t => t.CharIndex == tileIdx).First();
                    if (firstTile.Invers) inversTile = true;
                }
                if (tileIdx == 83)
                {
                    tileIdx = 0; // Start-Tile auch als normales Tile ausgeben
                }
                else
                {
                    if (tileIdx >= 32 && tileIdx <= 47)
                    {
                        tileIdx -= 32;
                    }
                    else if (tileIdx >= 65 && tileIdx <= 90)
                    {
                        tileIdx -= 32;
                    }
                    else if (tileIdx >= 48 && tileIdx <= 57)
                    {
                        tileIdx -= 32;
                    }
                }

                if (inversTile) tileIdx += 128;

                newLevelPatch.LevelBytes[i] = tileIdx;
            }

            // The name goes into row 0 from byte 5, mapped like the tiles but never inverted; a
            // name of n characters fills bytes 5 to 4 + n, and lowercase letters pass unchanged
            // because they fall outside the remapped ranges.
            int w = 5;
            foreach (char chr in LevelName)
            {

                byte t = (byte)chr;
                if (t >= 32 && t <= 47)
                {
                    t -= 32;
                }
                else if (t >= 65 && t <= 90)
                {
                    t -= 32;
                }
                else if (t >= 48 && t <= 57)
                {
                    t -= 32;
                }

                newLevelPatch.LevelBytes[w++] = t;
            }

            return newLevelPatch;
        }

        /// <summary>
        /// Requires exactly one 'S' cell and zero or two cells each of 'A' and 'C'. Returns the
        /// first failing rule's message, or null once the start, portal and fruit properties are
        /// updated; values set before a failing rule keep their new values.
        /// </summary>
        public string CheckAndGenerateExtendedLevelData()
        {
            var startIdx = TileMap.Locate(new byte[] { (byte)'S' });
            if (startIdx.Count() == 1)
            {
                int adr = startIdx[0];
                // For example 'S' at index 85 is column 5, row 2, giving X = 20 and Y = 24.
                StartPositionX = (byte)((adr % 40) * 4);
                StartPositionY = (byte)((adr / 40 + 1) * 8);
            }
            else
            {
                return "You need 1 Hero :-)";
            }

            var idx = TileMap.Locate(new byte[] { (byte)'A' });

            if (idx.Count() == 2)
            {

                var idx1 = idx[0];
                var idx2 = idx[1];

                int column1 = idx1 % 40;
                int row1 = idx1 / 40;

                int column2 = idx2 % 40;
                int row2 = idx2 / 40;

                // For example 'A' at 10 and 95 gives columns 10 and 15, rows 0 and 2, so X = 20
                // and Y = 16; a negative difference wraps in the byte cast, so -8 is stored as
                // 248.
                PortalABOffsetX = (byte)((column2 - column1) * 4);
                PortalABOffsetY = (byte)((row2 - row1) * 8);
            }
            else if (idx.Count() != 0)
            {
                return "You need 2 corresponding portals";
            }

            idx = TileMap.Locate(new byte[] { (byte)'C' });

            if (idx.Count() == 2)
            {

                var idx1 = idx[0];
                var idx2 = idx[1];

                int column1 = idx1 % 40;
                int row1 = idx1 / 40;

                int column2 = idx2 % 40;
                int row2 = idx2 / 40;

                PortalCDOffsetX = (byte)((column2 - column1) * 4);
                PortalCDOffsetY = (byte)((row2 - row1) * 8);
            }
            else if (idx.Count() != 0)
            {
                return "You need 2 corresponding portals";
            }

            // Each listed code adds its number of cells; other codes are not counted.
            var fruits = new byte[] { (byte)'F', (byte)'2', (byte)'3', (byte)'4', (byte)'5', (byte)'6' };
            NumberOfFruits = 0;
            foreach (var f in fruits)
            {
                var fruitIdx = TileMap.Locate(new byte[] { f });
                NumberOfFruits += fruitIdx.Count();
            }

            return null;
        }
    }
}

/*
 * Holds one level in the binary form the exporter writes: ten single-byte position and offset
 * fields, two 16-bit values, a keys flag and the level bytes. HeaderBytes packs the fields into a
 * 20-byte header in a fixed order. WriteBinary in SlideLevel builds the same order inline and then
 * appends LevelBytes, which CheckAndGenerateLevelPatch fills.
 */
using System.Collections.Generic;

namespace SlideLevelEditor
{
    public class LevelPatch
    {

        /// <summary>
        /// Tile bytes that follow the header; CheckAndGenerateLevelPatch sets this to 960 bytes, 24
        /// rows of 40, with the level name in row 0.
        /// </summary>
        private byte[] _levelBytes;
        public byte[] LevelBytes
        {
            get { return _levelBytes; }
            set { _levelBytes = value; }
        }

        /// <summary>
        /// Single bytes; SlideLevel supplies them as column times 4 and (row + 1) times 8.
        /// </summary>
        private byte _positionX;
        public byte PositionX
        {
            get { return _positionX; }
            set { _positionX = value; }
        }

        private byte _positionY;
        public byte PositionY
        {
            get { return _positionY; }
            set { _positionY = value; }
        }

        private byte _portalABOffsetX;
        public byte PortalABOffsetX
        {
            get { return _portalABOffsetX; }
            set { _portalABOffsetX = value; }
        }

        private byte _portalABOffsetY;
        public byte PortalABOffsetY
        {
            get { return _portalABOffsetY; }
            set { _portalABOffsetY = value; }
        }

        private byte _portalCDOffsetX;
        public byte PortalCDOffsetX
        {
            get { return _portalCDOffsetX; }
            set { _portalCDOffsetX = value; }
        }

        private byte _portalCDOffsetY;
        public byte PortalCDOffsetY
        {
            get { return _portalCDOffsetY; }
            set { _portalCDOffsetY = value; }
        }

        private byte _portalGHOffsetX;
        public byte PortalGHOffsetX
        {
            get { return _portalGHOffsetX; }
            set { _portalGHOffsetX = value; }
        }

        private byte _portalGHOffsetY;
        public byte PortalGHOffsetY
        {
            get { return _portalGHOffsetY; }
            set { _portalGHOffsetY = value; }
        }

        private byte _monsterPositionX;
        public byte MonsterPositionX
        {
            get { return _monsterPositionX; }
            set { _monsterPositionX = value; }
        }

        private byte _monsterPositionY;
        public byte MonsterPositionY
        {
            get { return _monsterPositionY; }
            set { _monsterPositionY = value; }
        }

        private byte _hasKeys;
        public byte HasKeys
        {
            get { return _hasKeys; }
            set { _hasKeys = value; }
        }

        /// <summary>
        /// Stored as two header bytes, low byte first; for example 300 gives 44 then 1.
        /// </summary>
        private short _bonusLevelJump;
        public short BonusLevelJump
        {
            get { return _bonusLevelJump; }
            set { _bonusLevelJump = value; }
        }

        /// <summary>
        /// Split like BonusLevelJump; a count of 7 fruits gives bytes 7 and 0.
        /// </summary>
        private short _numberOfFruits;
        public short NumberOfFruits
        {
            get { return _numberOfFruits; }
            set { _numberOfFruits = value; }
        }

        public byte[] HeaderBytes
        {
            get
            {
                // Layout: 'L', 2, PositionX, PositionY, the three portal pairs, MonsterPositionX
                // and Y, BonusLevelJump low and high, HasKeys, NumberOfFruits low and high, then
                // three zero bytes, 20 bytes in all. Each call builds a new array, so changing the
                // result does not change the patch.
                return new List<byte> {(byte) 'L', 2, PositionX,
                    PositionY,
                    PortalABOffsetX,
                    PortalABOffsetY,
                    PortalCDOffsetX,
                    PortalCDOffsetY,
                    PortalGHOffsetX,
                    PortalGHOffsetY,
                    MonsterPositionX,
                    MonsterPositionY,
                    (byte)(BonusLevelJump % 256),
                    (byte)(BonusLevelJump / 256),
                  HasKeys,
                  (byte)(NumberOfFruits % 256),
                  (byte)(NumberOfFruits/256),
                  0,
                  0,
                  0 }.ToArray();
            }

        }
        
    }
}

/*
 * Shared tile palette searched by CharIndex during export; must be filled before any nonzero tile
 * is exported.
 */
using System.Collections.Generic;

namespace SlideLevelEditor
{
    public static class TileStore
    {
        public static List<LevelTile> TileList;
    }

}

/*
 * Describes one palette tile: its image, the character code it stands for in a level map, and
 * whether it is inverted, which sets bit 7 of the exported byte.
 */
using System.Drawing;

namespace SlideLevelEditor
{
    public class LevelTile
    {

        public LevelTile()
        {
            Invers = false;
        }

        private Image _image;
        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        private char _charIndex;
        public char CharIndex
        {
            get { return _charIndex; }
            set { _charIndex = value; }
        }

        private bool _invers;
        public bool Invers
        {
            get { return _invers; }
            set { _invers = value; }
        }

        public override string ToString()
        {
            // For example 'A' with Invers set gives "'A' invers".
            return string.Format("'{0}' ",CharIndex) + (Invers ? "invers" : "normal");
        }

    }
}

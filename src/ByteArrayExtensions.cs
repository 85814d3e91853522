using System.Collections.Generic;

namespace SlideLevelEditor
{
    /// <summary>
    /// Searching in byte arrays, used to find the start, portal and fruit tiles of a level.
    /// </summary>
    public static class ByteArrayExtensions
    {

        /// <summary>
        /// Returns the start index of every place where the pattern occurs, in ascending order.
        /// </summary>
        public static int[] Locate(this byte[] self, byte[] pattern)
        {
            var found = new List<int>();
            for (int i = 0; i + pattern.Length <= self.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && self[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    found.Add(i);
                }
            }
            return found.ToArray();
        }

    }
}

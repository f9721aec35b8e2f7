/* ------------------------------------------------------------------------- */
// Stand-in for the maker's collection helpers (namespace Cube.Collections).
/* ------------------------------------------------------------------------- */
using System;
using System.Collections.Generic;

namespace Cube.Collections
{
    public static class CollectionOperations
    {
        /// <summary>The index moved into the list's range; 0 for an empty list.</summary>
        public static int Clamp<T>(this IList<T> src, int index) =>
            Math.Min(Math.Max(index, 0), Math.Max(src.Count - 1, 0));
    }
}

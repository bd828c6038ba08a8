/*
 * Pairs a cursor with a string key so a keyed collection can look it up. Dispose releases the
 * cursor and clears the reference, so a second Dispose call does nothing.
 */
using System;
using System.Windows.Forms;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// A named cursor, owned and disposed by ImageCursorCollection.
    /// </summary>
    internal class ImageCursor : ICollectionBaseTKey<string>, IDisposable
    {
        public ImageCursor(string key, Cursor cursor)
        {
            Key = key;
            Cursor = cursor;
        }

        public string Key { get; set; }

        public Cursor Cursor { get; private set; }

        public void Dispose()
        {
            if (Cursor != null)
            {
                Cursor.Dispose();
                Cursor = null;
            }
        }
    }
}

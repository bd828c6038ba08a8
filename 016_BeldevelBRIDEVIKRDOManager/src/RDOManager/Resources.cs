using System.Drawing;

namespace RDOManager.Resources
{
    /// <summary>
    /// Images of the manager. ResourceImage5 is the fallback icon of a data object type: a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        public static Image ResourceImage5
        {
            get { return new Bitmap(32, 32); }
        }
    }
}

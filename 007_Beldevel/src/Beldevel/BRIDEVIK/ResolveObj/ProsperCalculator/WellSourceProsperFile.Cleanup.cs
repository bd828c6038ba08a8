namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
    public partial class WellSourceProsperFile
    {
        /// <summary>
        /// Frees the engine buffer once.
        /// </summary>
        private unsafe void Cleanup()
        {
            if (nativeBuffer != null)
                Module1.auvx(nativeBuffer);
            nativeBuffer = null;
        }
    }
}

// Stands in for the native GIRO optimiser's release of its optimiser and settings objects
// (the unmanaged CGirOptimiser / CGirOptimiserSettings are not available).
namespace Beldevel.BRIDEVIK.ResolveObj.StochasticOptimisation.giro
{
    public partial class GIROWrapper
    {
        /// <summary>Releases the native optimiser and its settings; nothing native is held here, so the pointers are cleared.</summary>
        private unsafe void _Dispose()
        {
            m_pGIRO = null;
            m_pGIROSettings = null;
        }
    }
}

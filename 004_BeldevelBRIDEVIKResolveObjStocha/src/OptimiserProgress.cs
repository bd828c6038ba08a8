namespace Beldevel.BRIDEVIK.ResolveObj.StochasticOptimisation
{
    /// <summary>
    /// Receives the progress text the optimiser reports (GIROWrapper.Progress forwards it).
    /// </summary>
    public delegate void OptimiserProgress(string msg);
}

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The data half of SaltMap: the calculator section of its tests, and its results.</summary>
    public unsafe partial class SaltMap
    {
        protected override SaltRecord.Section Section { get { return PvtpFluids.Get<SaltRecord>(_pSaltCalculator).Map; } }

        private void OnDispose()
        {
        }

        /// <summary>Salt dropout (%) per test.</summary>
        internal double[] SaltDropout { get { return Results(0); } }

        /// <summary>Salt in solution (%) of test i.</summary>
        public double this[int i] { get { return Result(i, 1); } }

    }
}

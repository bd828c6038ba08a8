namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The data half of SaltSolubility: the calculator section of its tests, and its results.</summary>
    public unsafe partial class SaltSolubility
    {
        protected override SaltRecord.Section Section { get { return PvtpFluids.Get<SaltRecord>(_pSaltCalculator).Sol; } }

        private void OnDispose()
        {
        }

        internal double[] SaltConcentrationPPM { get { return Results(0); } }
        internal double[] SaltConcentrationGramPerLitre { get { return Results(1); } }
        internal double[] SaltMassPercent { get { return Results(2); } }

        /// <summary>Salt mole percent of test i.</summary>
        public double this[int i] { get { return Result(i, 3); } }

    }
}

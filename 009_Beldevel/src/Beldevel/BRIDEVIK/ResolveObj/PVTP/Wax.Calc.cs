/*
 * Computes wax results for a prepared fluid. The constructor allocates one native calculator block
 * and passes the same pointer to both the appearance-test object and the wax-amount object.
 * DoCalculate prepares the fluid, then runs the appearance tests, the amount tests or both, in
 * that order. It stops at the first failure, sets ErrorString and returns 1.
 */
using System;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>The calculating half of Wax: appearance temperatures and wax amounts.</summary>
    public unsafe partial class Wax
    {
        public Wax()
        {
            WaxRecord rec = new WaxRecord();
            m_pWaxCalculator = (NativeWaxCalculator*)PvtpFluids.Alloc(64UL, rec);
            _WAT = new WaxAppearanceTest(m_pWaxCalculator);
            _waxAmount = new WaxAmount(m_pWaxCalculator);
            rec.Amount = _waxAmount;
            waxModel = PVTPPlantForms.WaxCalcMode.Pedersen;
        }

        /// <summary>Releases the calculator.</summary>
        private void ReleaseWaxCalculator()
        {
            if (m_pWaxCalculator != null) { PvtpFluids.Free(m_pWaxCalculator); m_pWaxCalculator = null; }
        }

        /// <summary>The wax appearance temperature at each test pressure; 0 = success.</summary>
        protected int CalculateAppearanceTests()
        {
            // The old results are cleared first, so the loop appends exactly TestsCount results in
            // the same order as the test pressures.
            _WAT.ClearResults();
            PvtpFluid f = CalcFluid;
            for (int i = 0; i < _WAT.TestsCount; i++)
            {
                double p = _WAT.get_Pressures(i);
                // A test whose pressure is NA gets an NA result instead of being skipped, so
                // result i still matches pressure i.
                double wat = RslvConstants.IsNA(p) ? PvtpEngine.NA : PvtpEngine.WaxAppearanceTemperature(f, f.Z, p);
                _WAT.AddResult(wat);
            }
            return 0;
        }

        /// <summary>Appearance temperatures and/or wax amounts; 0 = success.</summary>
        protected int DoCalculate(PxFlashCom composition, bool appearance, bool amount)
        {
            // A failed PrepareFluid returns 1 without setting ErrorString here.
            if (PrepareFluid(composition) == null) return 1;
            if (appearance && CalculateAppearanceTests() != 0) { ErrorString = "The wax appearance calculation failed"; return 1; }
            if (amount && CalculateWaxAmountTests() != 0) { ErrorString = "The wax amount calculation failed"; return 1; }
            return 0;
        }
    }
}

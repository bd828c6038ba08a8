/*
 * Holds the pressure–temperature test lists shared by the salt map and salt solubility, and reads
 * results from the salt calculator section that each subclass supplies through Section.
 * SetupCalculationStages copies the tests into that section. Results can then be read per test
 * index, or counted and addressed among only those tests that have a result. Index reads out of
 * range return RslvConstants.LdNA instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>
    /// What the salt map and the salt solubility have in common: their (P,T) tests and the results the salt
    /// calculator gives per test.
    /// </summary>
    public abstract class SaltTestsObj : RslvOpenServerObj
    {
        /// <summary>
        /// Grow extends both lists together and ClearInputs empties them together.
        /// </summary>
        private readonly List<double> testPressures = new List<double>(), testTemperatures = new List<double>();

        /// <summary>The calculator's section of this object's tests and results.</summary>
        protected abstract SaltRecord.Section Section { get; }

        public int TestsCount { get { return testPressures.Count; } }
        internal List<double> Pressures { get { return testPressures; } }
        internal List<double> Temperatures { get { return testTemperatures; } }

        public double get_Pressures(int i) { return i >= 0 && i < testPressures.Count ? testPressures[i] : RslvConstants.LdNA; }
        public double get_Temperatures(int i) { return i >= 0 && i < testTemperatures.Count ? testTemperatures[i] : RslvConstants.LdNA; }
        public void set_Pressures(int i, double v) { Grow(i); testPressures[i] = v; }
        public void set_Temperatures(int i, double v) { Grow(i); testTemperatures[i] = v; }

        void Grow(int i)
        {
            // Only indices 0 to 999 are accepted; any other index throws before either list
            // changes.
            if (i < 0 || i >= 1000) throw new IndexOutOfRangeException();
            Module1.TrimList(testPressures, Math.Max(testPressures.Count, i + 1));
            Module1.TrimList(testTemperatures, Math.Max(testTemperatures.Count, i + 1));
        }

        public void ClearInputs()
        {
            testPressures.Clear();
            testTemperatures.Clear();
        }

        /// <summary>Hands the tests to the calculator; false when a test lacks its pressure or temperature.</summary>
        internal bool SetupCalculationStages(bool check)
        {
            SaltRecord.Section s = Section;
            // The section receives copies, so later edits to the tests do not reach it until the
            // next call.
            s.Pressures = new List<double>(testPressures);
            s.Temperatures = new List<double>(testTemperatures);
            // The check fails only when exactly one value of a pair is NA: P = 100 with T = NA
            // fails, but P = NA with T = NA passes.
            if (!check) return true;
            for (int i = 0; i < testPressures.Count; i++)
                if (RslvConstants.IsNA(testPressures[i]) != RslvConstants.IsNA(testTemperatures[i])) return false;
            return true;
        }

        /// <summary>Number of tests with results.</summary>
        public int ResultsCount { get { return Section.Results.FindAll(r => r != null).Count; } }

        /// <summary>
        /// Maps the ri-th test that has a non-null result to its test index. With results [r0,
        /// null, r2], ri = 1 gives 2 and ri = 2 gives -1.
        /// </summary>
        int ResultIndex(int ri)
        {
            var results = Section.Results;
            for (int i = 0, k = 0; i < results.Count; i++)
                if (results[i] != null && k++ == ri) return i;
            return -1;
        }

        /// <summary>
        /// Reads the section's copies, that is, the tests as they were at the last
        /// SetupCalculationStages, not the current lists.
        /// </summary>
        public double get_ResultPressure(int ri) { int i = ResultIndex(ri); return i < 0 ? RslvConstants.LdNA : Section.Pressures[i]; }
        public double get_ResultTemperature(int ri) { int i = ResultIndex(ri); return i < 0 ? RslvConstants.LdNA : Section.Temperatures[i]; }

        protected double Result(int test, int k)
        {
            var results = Section.Results;
            // k selects one value within a test's result, and a missing or null test result gives
            // LdNA.
            return test >= 0 && test < results.Count && results[test] != null ? results[test][k] : RslvConstants.LdNA;
        }

        protected double[] Results(int k)
        {
            // The array is sized by the current test count, so tests added since the last run come
            // back as LdNA.
            double[] a = new double[TestsCount];
            for (int i = 0; i < a.Length; i++) a[i] = Result(i, k);
            return a;
        }
    }
}

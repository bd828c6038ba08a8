using System;
using System.Runtime.InteropServices;
using Calculators007Engines;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
    /// <summary>
    /// A well model source for gradient calculations: loads its model into the calculator's document.
    /// </summary>
    public interface IWellDataSource
    {
        int LoadProsperDocument(IntPtr doc, ref string err);
    }

    public partial class ProsperCalculator
    {
        /// <summary>
        /// Creates the calculator with its native block (inputs and summary results), its model document, and the
        /// input and output objects over the block.
        /// </summary>
        public unsafe ProsperCalculator()
        {
            nativeCalculator = Module1.AllocBlock<CalculatorHandle>();
            m_pDoc = Module1.AllocBlock<NativeDocument>();
            _GradientIn = new GradientInput(nativeCalculator);
            _GradientOut = new GradientOutput(nativeCalculator);
        }

        /// <summary>
        /// Loads the model from the well source and runs the gradient from the inlet conditions; the profile and
        /// its plot tables are rebuilt. Returns 0 on success, 1 with err set otherwise.
        /// </summary>
        unsafe internal int RunGradientCalculation(float tolerance, bool skipChecks, bool strict, ref string err)
        {
            NativeDocument* doc = GetPrpDocument(ref err);
            if (doc == null)
                return 1;
            int ret = GradientEngine.Run(nativeCalculator, doc, GradientOut.profile, ref err);
            GradientOut.BuildDataSetTables();
            return ret;
        }

        /// <summary>
        /// Runs the gradient from the given inlet conditions, which replace the calculator's inputs.
        /// </summary>
        unsafe internal int RunGradientCalculation(CalculationInput* input, float tolerance, bool skipChecks, bool strict, ref string err)
        {
            if (input != null)
                Buffer.MemoryCopy(input, nativeCalculator, sizeof(CalculationInput), sizeof(CalculationInput));
            return RunGradientCalculation(tolerance, skipChecks, strict, ref err);
        }

        /// <summary>
        /// Takes the inlet conditions and results of another gradient calculator (the OilDataSource connection);
        /// they live in the native block, which the field-by-field copy of the base passes over.
        /// </summary>
        public override unsafe void DeepCopy(object objFrom)
        {
            ProsperCalculator from = objFrom as ProsperCalculator;
            if (from == null || from.nativeCalculator == null)
            {
                base.DeepCopy(objFrom);
                return;
            }
            *nativeCalculator = *from.nativeCalculator;
        }

        /// <summary>
        /// Frees the native block, the document and the PVT buffer once.
        /// </summary>
        private unsafe void ReleaseResources()
        {
            if (m_pDoc != null) Module1.auug(m_pDoc);
            if (nativeCalculator != null) Module1.aurf(nativeCalculator, (ulong)sizeof(CalculatorHandle));
            if (ProsperPVT != null) Module1.auvx(ProsperPVT);
            m_pDoc = null;
            nativeCalculator = null;
            ProsperPVT = null;
        }
    }
}

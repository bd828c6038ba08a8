/*
 * Holds the settings for a population-based optimiser, a type converter that shows those settings
 * as an empty string, and a managed wrapper that owns two unmanaged pointers to native optimiser
 * objects. The wrapper starts with both pointers null and no progress callback. Native code
 * reports progress through Progress, which turns an ANSI C string into a .NET string and passes it
 * to the stored delegate when one is set. Disposal is guarded by a flag: it clears the callback,
 * calls _Dispose and suppresses finalisation.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Runtime.InteropServices;
using Beldevel.BRIDEVIK.ResolveObj.StochasticOptimisation;

namespace Beldevel.BRIDEVIK.ResolveObj.StochasticOptimisation.giro
{
    /// <summary>
    /// Expose the settings for the optimiser.
    /// </summary>
    [Serializable]
    public class OptimiserOptions
    {
        public static int Version = 1;

        private int m_nInitialPopulation;
        private double m_dFitnessStdDev;
        private bool m_bUseSystemResponse;
        private double m_dGAParameter1;
        private double m_dGAParameter2;
        private int m_nMaxEval;
        private double m_dImproveTolerance;
        private bool m_bRetainUnderlyingOptimisation;
        private bool m_bEvaluateAll;

        public OptimiserOptions()
        {
            // Each default lies inside its Range attribute below, e.g. 20 within 8 to 500 and 200
            // evaluations within 0 to 1000; ImproveTolerance and the two hidden flags have no
            // Range, so nothing bounds them.
            m_nInitialPopulation = 20;
            m_dFitnessStdDev = 1.0;
            m_bUseSystemResponse = false;
            m_dGAParameter1 = 1.0;
            m_dGAParameter2 = 1.0;
            m_nMaxEval = 200;
            m_dImproveTolerance = 1.0;
            m_bRetainUnderlyingOptimisation = true;
            m_bEvaluateAll = false;
        }

        [Description("Initial population")]
        [Category("Population")]
        [Range(8, 500, ErrorMessage = "Value for {0} must be between {1} and {2}")]
        public int InitialPopulation
        {
            get { return m_nInitialPopulation; }
            set { m_nInitialPopulation = value; }
        }

        [Description("Fitness std deviation")]
        [Category("Crossover")]
        [Range(0.0, 5.0, ErrorMessage = "Value for {0} must be between {1} and {2}")]
        public double FitnessStdDev
        {
            get { return m_dFitnessStdDev; }
            set { m_dFitnessStdDev = value; }
        }

        [Description("Use system response")]
        [Category("Crossover")]
        public bool UseSystemResponse
        {
            get { return m_bUseSystemResponse; }
            set { m_bUseSystemResponse = value; }
        }

        [Description("Optimisation parameter 1")]
        [Category("Crossover")]
        [Range(0.0, 5.0, ErrorMessage = "Value for {0} must be between {1} and {2}")]
        public double Parameter1
        {
            get { return m_dGAParameter1; }
            set { m_dGAParameter1 = value; }
        }

        [Description("Optimisation parameter 2")]
        [Category("Crossover")]
        [Range(0.0, 100.0, ErrorMessage = "Value for {0} must be between {1} and {2}")]
        public double Parameter2
        {
            get { return m_dGAParameter2; }
            set { m_dGAParameter2 = value; }
        }

        [Description("Maximum number of evaluations")]
        [Category("Evaluations")]
        [Range(0, 1000, ErrorMessage = "Value for {0} must be between {1} and {2}")]
        public int MaxEval
        {
            get { return m_nMaxEval; }
            set { m_nMaxEval = value; }
        }

        /// <summary>
        /// Browsable(false) hides this from a property grid, so it can only be changed from code.
        /// </summary>
        [Browsable(false)]
        public double ImproveTolerance
        {
            get { return m_dImproveTolerance; }
            set { m_dImproveTolerance = value; }
        }

        [Browsable(false)]
        public bool RetainUnderlyingOptimisation 
        {
            get { return m_bRetainUnderlyingOptimisation; }
             set { m_bRetainUnderlyingOptimisation = value; }
        }

        [Browsable(false)]
        public bool EvaluateAll
        {
            get { return m_bEvaluateAll; }
             set { m_bEvaluateAll = value; }
        }
    };

    /// <summary>
    /// We have two overridden methods that control the conversion of our
    /// OptimiserOptions structure to a string.
    /// </summary>
    public class GIROOptimiserOptionsConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reports that it can convert to OptimiserOptions itself; every other target type is
            // left to the base ExpandableObjectConverter.
            if (destinationType == typeof(OptimiserOptions))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
           object value, Type destinationType)
        {
            // The cast runs before the type check, so value must be an OptimiserOptions or null;
            // any other type throws InvalidCastException, and null falls through to the base
            // conversion.
            OptimiserOptions os = (OptimiserOptions)value;
            if ((destinationType == typeof(string)) && (os != null))
            {
                // Returns an empty string, so an expanded grid row shows no summary text beside
                // the option's child properties.
                return "";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Empty structs that give the unmanaged pointers below distinct types; the managed side never
    /// reads any fields through them.
    /// </summary>
    struct  CGirOptimiser {};
    struct  CGirOptimiserSettings {};
    /// <summary>
    /// This is our wrapper class around the unmanaged GIRO optimiser.
    /// </summary>
    public partial class GIROWrapper : IDisposable
    {
        #region Internal members 

        /// <summary>
        /// Set only by the constructor, from its argument.
        /// </summary>
        bool m_bMaximise;
        bool m_bIsDisposed;

        unsafe CGirOptimiser *m_pGIRO;
        unsafe CGirOptimiserSettings *m_pGIROSettings;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The GIRO constructor
        /// </summary>
        /// <param name="maximise">Whether we are maximising, or minimising</param>
        public unsafe GIROWrapper([MarshalAs(UnmanagedType.U1)] Boolean maximise)
        {

            m_bMaximise = maximise;
            m_bIsDisposed = false;
            fnProgress = null;
            // Both native pointers start null, so the wrapper holds no native object until other
            // code assigns them.
            m_pGIRO = null;
            m_pGIROSettings = null;
        }
        #endregion

        #region Disposer methods

        /// <summary>
        /// Dispose and finalise 
        /// </summary>
        private void _DisposeAndFinalise()
        {
            // The flag makes repeated calls do nothing, so _Dispose runs at most once through this
            // path.
            if (m_bIsDisposed == false)
            {
                if (fnProgress != null)
                {
                    fnProgress = null;
                }
                _Dispose();
                GC.SuppressFinalize(this);
                m_bIsDisposed = true;
            }
        }
        #endregion

        /// <summary>
        /// This method is the client end of the progress delegate.
        /// </summary>
        /// <param name="msg">The progress message</param>
        public unsafe void Progress(sbyte* msg)
        {
            // PtrToStringAnsi reads up to the first zero byte; a null msg gives a null string,
            // which is passed on to the delegate unchanged.
            string str = Marshal.PtrToStringAnsi((IntPtr)msg);

            OptimiserProgress progressDelegate;
            // Reading the field once into a local means a delegate cleared between the check and
            // the call cannot lead to invoking null.
            progressDelegate = this.fnProgress;

            if (progressDelegate != null)
                progressDelegate(str);
        }

        #region IDisposable Members

        /// <summary>
        /// Lets corrupted-state exceptions raised in native code be caught within this method on
        /// .NET Framework.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // When disposing is false, _Dispose is called directly, without checking or setting
            // the flag, so this path can run it more than once.
            if (disposing)
            {
                _DisposeAndFinalise();
            }
            else
            {
                _Dispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // _DisposeAndFinalise has already suppressed finalisation on first disposal; calling
            // it again has no further effect.
            GC.SuppressFinalize(this);
        }
        #endregion

        private OptimiserProgress fnProgress;
        /// <summary>
        /// A GCHandle can root the progress delegate so the garbage collector keeps it alive while
        /// native code holds a pointer to it.
        /// </summary>
        private GCHandle gchProgressDelegate;

    }
}

// The PVTPPlantForms templates, base input types, enums and delegates the PVT objects derive from or name,
// the namespaces the files import that hold nothing here, and the unit ids only part 009 uses.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;

namespace Microsoft.VisualC { internal static class NamespaceHolder { } }
namespace Beldevel.PPS.DataTypes { internal static class NamespaceHolder { } }
namespace Beldevel.BRIDEVIK.ResolveObj.ResolveExtensions { internal static class NamespaceHolder { } }
namespace ResolveObjUI { internal static class NamespaceHolder { } }
namespace Units { internal static class NamespaceHolder { } }
namespace PVTPData { internal static class NamespaceHolder { } }

namespace PVTPPlantForms
{
    /// <summary>
    /// The getters return a new empty array on every read and the setters discard the value, so a
    /// subclass must override both to keep data; readers get zero-length arrays, never null.
    /// </summary>
    public class PhaseEnvelopeResultsTemplate : RslvOpenServerObj
    {
        public virtual double[] TemperaturesArray { get { return new double[0]; } set { } }
        public virtual double[] PressuresArray { get { return new double[0]; } set { } }
    }
    public class LNGPlantResultsTemplate : RslvOpenServerObj
    {
        /// <summary>
        /// Returns RslvConstants.LdNA, the value RslvConstants.IsNA reports as not available, until
        /// a subclass overrides it.
        /// </summary>
        public virtual double EthaneStandardDensity { get { return RslvConstants.LdNA; } }
    }
    public class LNGPlantInputsTemplate : RslvOpenServerObj
    {
        /// <summary>
        /// Defaults to -1, which is never a valid list index, and the base setter ignores any
        /// assignment.
        /// </summary>
        public virtual int EthaneIndex { get { return -1; } set { } }
        /// <summary>
        /// These three percentage arrays, like the efficiency arrays below, read as empty in the
        /// base and drop whatever is assigned.
        /// </summary>
        public virtual double[] PercentToLNGArray { get { return new double[0]; } set { } }
        public virtual double[] PercentToLPGArray { get { return new double[0]; } set { } }
        public virtual double[] PercentToFuelFlareArray { get { return new double[0]; } set { } }
    }
    public class LNGPlantEfficiencyTemplate : RslvOpenServerObj
    {
        public virtual double[] PercentEfficiencyArray { get { return new double[0]; } set { } }
        public virtual double[] PercentImpuritiesArray { get { return new double[0]; } set { } }
    }
    public class PhaseEnvelopeInputsTemplate : RslvOpenServerObj { }
    /// <summary>
    /// TemplateInputs and TemplateResults are null in the base, so callers must null-check unless a
    /// subclass overrides them; ErrorStrings hands out a new empty list per read, so adding to it
    /// is lost.
    /// </summary>
    public abstract class PhaseEnvelopeTemplate : Beldevel.BRIDEVIK.ResolveObj.PVTP.PVTPDataObj
    {
        /// <summary>
        /// Auto-property that starts null; NumberOfCurves counts a null list as zero curves.
        /// </summary>
        public virtual List<double> VapourMoleFractionsArray { get; set; }
        public virtual List<string> ErrorStrings { get { return new List<string>(); } }
        public virtual int SolveOnExecute { get; set; }
        public virtual PhaseEnvelopeInputsTemplate TemplateInputs { get { return null; } }
        public virtual RslvOpenServerList<PhaseEnvelopeResultsTemplate> TemplateResults { get { return null; } }
        /// <summary>One curve per vapour fraction.</summary>
        public int NumberOfCurves { get { return VapourMoleFractionsArray == null ? 0 : VapourMoleFractionsArray.Count; } }
    }
    public abstract class LNGPlantTemplate : Beldevel.BRIDEVIK.ResolveObj.PVTP.PVTPDataObj
    {
        /// <summary>
        /// Ignores setDefaults and forwards to the one-argument LoadComposition, so both overloads
        /// behave the same until a subclass overrides this one.
        /// </summary>
        public virtual int LoadComposition(PxFlashCom composition, bool setDefaults) { return LoadComposition(composition); }
        public virtual LNGPlantEfficiencyTemplate TemplateEfficiency { get { return null; } }
        public virtual LNGPlantInputsTemplate TemplateInputs { get { return null; } }
        public virtual LNGPlantResultsTemplate TemplateResults { get { return null; } }
    }
    /// <summary>
    /// The caller sets the three target properties before Calculate. PrepareCalculation only checks
    /// for a non-negative unit index, and the base Calculate returns 1 without touching
    /// m_calculationSuccessful, so CalculationSuccessful stays false unless a subclass sets the
    /// field.
    /// </summary>
    public class PathToSurfaceFixedPoint : IDisposable
    {
        public EquipmentType TargetPlantUnitType { get; set; }
        public int TargetPlantUnitIndex { get; set; }
        public FluidType TargetPhase { get; set; }
        protected bool m_calculationSuccessful;
        public bool CalculationSuccessful { get { return m_calculationSuccessful; } }
        /// <summary>Checks the target before a calculation.</summary>
        protected virtual bool PrepareCalculation() { return TargetPlantUnitIndex >= 0; }
        public virtual int Calculate() { return 1; }
        public virtual void Dispose() { }
        public static void CreateUnits(PxUnits units) { }
    }
    public class baseInputData
    {
        /// <summary>
        /// Both indexers are null in the base, so Count or indexing on them throws unless a
        /// subclass overrides them.
        /// </summary>
        public virtual InputDataIndexer<baseInputRange> InputRanges { get { return null; } }
        public virtual InputDataIndexer<baseDataPoint> InputValues { get { return null; } }
    }
    public class baseInputRange
    {
        /// <summary>
        /// The validation limits and the point limits below default to LdNA, meaning no limit is
        /// known.
        /// </summary>
        public virtual double MinimumValidation { get { return RslvConstants.LdNA; } }
        public virtual double MaximumValidation { get { return RslvConstants.LdNA; } }
    }
    public class baseDataPoint
    {
        public virtual double MinimumValue { get { return RslvConstants.LdNA; } }
        public virtual double MaximumValue { get { return RslvConstants.LdNA; } }
    }
    /// <summary>
    /// Wraps the list it is given by reference. The parameterless constructor leaves _data null:
    /// Count then reads 0, but the indexer throws NullReferenceException. With data, an index
    /// outside 0..Count-1 throws from List&lt;T&gt;.
    /// </summary>
    public class InputDataIndexer<T>
    {
        /// <summary>
        /// Public field holding the caller's own list, so changes made through either reference
        /// show in the other.
        /// </summary>
        public List<T> _data;
        public InputDataIndexer() { }
        public InputDataIndexer(List<T> data) { _data = data; }
        public T this[int i] { get { return _data[i]; } }
        public int Count { get { return _data == null ? 0 : _data.Count; } }
    }
    public delegate void AbortDelegate();
    public delegate void UpdateDelegate();
    public delegate string ErrorStringDelegate(int code);
    public delegate int LoadCompositionDelegate();
    public delegate int SolveDelegate();
    public delegate int SolveFixedPointDelegate();
    public delegate void RateTextBoxChangedDelegate(object sender, EventArgs e);
    public enum EquipmentType { Source, Sink, Separator, SmallSep, Pump, Pipeline, End, Surface }
    public enum ExportStream { OilExport, GasExport, LngExport, LpgExport, CondensateExport }
    public enum LEDAExportMode { Oil, Gas }
    public enum PVTPhase { LIQUID, VAPOUR }
    /// <summary>
    /// Several names share one value (Separator and Oil are 0, Production and Gas 1, Sales and
    /// Total 2). ToString on such a value may give either name, and a switch cannot list both names
    /// as cases.
    /// </summary>
    public enum CCEPathToSurface { Separator = 0, Oil = 0, Production = 1, Gas = 1, Sales = 2, Total = 2, ALL = 3 }
    public enum VariableType { DATA, CONDITION, OtherInput, Output }
    public enum WaxCalcMode { Pedersen }
    public enum EOSSalt { NaCl }
    public enum EOSInhibitor { Methanol }
    /// <summary>
    /// Adds nothing to ExpandableObjectConverter, so a property grid shows the object's properties
    /// as expandable children.
    /// </summary>
    public class CVDStageResultsConverter : System.ComponentModel.ExpandableObjectConverter { }
}

namespace Beldevel.PPS.DataTypes
{
    /// <summary>Unit ids of pressure and temperature (the PVT module's own).</summary>
    public static class BeldevelUnits { public const int PRESSURE = 16902; public const int TEMPERATURE = 16900; }
}
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    internal static class eWrkUnitID { public const int gWUID_HydOwaterSalinity = 16207; }
}

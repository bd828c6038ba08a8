/*
 * Holds one black-oil PVT object for a workflow host: the fluid context, native session and bitmap
 * pointers, three lists of tables, results and setup. The table accessors grow their lists on
 * demand by calling a populate method with the needed count before indexing, while the read-only
 * array properties only wrap whatever list exists. Execute copies a whole object from the first
 * link on the single port, and Edit asks for a fluid type first when none is set. Disposal
 * releases the managed tables before native state, and the finalizer path touches native state
 * only.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using PxManagedUtils;
using PxManagedUtils.WrkInterfaces;
using PxPVTMgd;

namespace Beldevel.BRIDEVIK.ResolveObj
{
	[WrkType("BO-PVT", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
	public partial class PxBOPVT : RslvDataObj, IWrkAutoCopy, IPVTSource, IDisposable
	{
		/// <summary>
		/// Stored by SetResolveCallback and handed, with CallbackHandle, to NewPVTForm when Edit
		/// has to ask for a fluid type.
		/// </summary>
		internal ResolveCB ResolveCallback;
		internal IntPtr CallbackHandle;
		/// <summary>
		/// Fluid context; Undefined makes Edit prompt for a type, and Oil switches GetProperties to
		/// the stored gas-oil ratio.
		/// </summary>
		protected PxBOPVTContext ctx;
		[WrkNonClonable(true)]
		protected unsafe NativeSession* m_pSession;
		protected unsafe NativeBitmap* m_hBitmap;
		/// <summary>
		/// Saturated, match and undersaturated tables; each list may be null until populated and is
		/// set back to null by CleanupMgd.
		/// </summary>
		public List<PxBOPVTTable> dataTable;
		public List<PxBOPVTTable> matchTable;
		public List<PxVarPbBOPVTTable> variablePbTable;
		public PxBOResults results;
		public PxBOPVTSetup setup;

		/// <summary>
		/// Returns true only when this assembly and its caller carry byte-identical public keys of
		/// equal, non-zero length; an empty key on either side yields false. For example, two
		/// 160-byte keys that differ only in their last byte return false.
		/// </summary>
		internal bool HasMatchingPublicKey()
		{
			byte[] ownKey = GetType().Assembly.GetName().GetPublicKey();
			byte[] callerKey = Assembly.GetCallingAssembly().GetName().GetPublicKey();
			bool result = true;
			int length = ownKey.Length;
			// A zero length is rejected here so that two unsigned assemblies, both with empty
			// keys, do not count as a match.
			if (length == callerKey.Length && length != 0)
			{
				for (int i = 0; i < length; i++)
				{
					if (ownKey[i] != callerKey[i])
					{
						result = false;
						break;
					}
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		protected override void SetPorts()
		{
			// Declares exactly one port, typed to this class; Execute reads only Ports[0].
			Ports.Add(new ResolveObjPort(ResourceStrings.msm(29395), typeof(PxBOPVT), 0, 1));
		}

		protected void InitialiseDataTables()
		{
			// Each populate call receives -1 rather than the n + 1 count that the lazy accessors
			// pass.
			PopulateDataTable(-1);
			PopulateMatchDataTable(-1);
			PopulateUndersaturatedDataTable(-1);
		}

		/// <summary>
		/// Disposes the results and every non-null table in the three lists, then nulls all four
		/// fields, so a second call does nothing and the array properties return null afterwards.
		/// </summary>
		protected void CleanupMgd()
		{
			if (results != null)
			{
				results.Dispose();
			}

			if (dataTable != null)
			{
				for (int i = 0; i < dataTable.Count; i++)
				{
					PxBOPVTTable table = dataTable[i];
					if (table != null)
						table.Dispose();
				}

				IDisposable disposableList = dataTable as IDisposable;
				if (disposableList != null)
				{
					disposableList.Dispose();
				}
			}

			if (matchTable != null)
			{
				for (int i = 0; i < matchTable.Count; i++)
				{
					PxBOPVTTable table = matchTable[i];
					if (table != null)
						table.Dispose();
				}

				IDisposable disposableList = matchTable as IDisposable;
				if (disposableList != null)
				{
					disposableList.Dispose();
				}
			}

			if (variablePbTable != null)
			{
				for (int i = 0; i < variablePbTable.Count; i++)
				{
					PxVarPbBOPVTTable table = variablePbTable[i];
					if (table != null)
						table.Dispose();
				}

				IDisposable disposableList = variablePbTable as IDisposable;
				if (disposableList != null)
				{
					disposableList.Dispose();
				}
			}

			// Clearing the references after disposal keeps disposed tables from being handed out
			// again through the accessors.
			results = null;
			dataTable = null;
			matchTable = null;
			variablePbTable = null;
		}

		private void CleanupAll()
		{
			// Managed tables are released first, then native state through ReleaseNativeResources.
			CleanupMgd();
			ReleaseNativeResources();
		}


		public virtual void GetProperties(
		  ref double SolGor,
		  ref double OilGrav,
		  ref double GasGrav,
		  ref double WatSal,
		  ref double H2S,
		  ref double CO2,
		  ref double N2)
		{
			// Only the Oil context reports the stored gas-oil ratio; every other context derives
			// it from the condensate-gas ratio.
			if (FluidType == PxBOPVTContext.Oil)
			{
				SolGor = this.SolGor;
			}
			else
			{
				// Inverts CGR and scales it by a million: CGR 50 gives 1,000,000 / 50 = 20,000. A
				// CGR of zero gives positive infinity because this is double division, not an
				// exception.
				SolGor = 1000000.0 / CGR;
			}
			// Converts API gravity to specific gravity: API 35 gives 141.5 / (35 + 131.5) = 141.5
			// / 166.5 ≈ 0.850.
			OilGrav = 141.5 / (OilAPI + 131.5);
			GasGrav = this.GasGrav;
			WatSal = this.WatSal;
			H2S = PctH2S;
			CO2 = PctCO2;
			N2 = PctN2;
		}

		public override unsafe void SetAsInteractive(PxUnits units)
		{
			// The base call runs first, and the native unit pointer is updated only when units is
			// non-null.
			base.SetAsInteractive(units);
			if (units != null)
			{
				Module1.SetNativeUnits((NativeUnits*)units.m_pNewUnits);
			}
		}

		/// <summary>
		/// Registers the 52 variable ids from 13001 to 13052 with the units object, each exactly
		/// once; 13015 is registered second, out of numeric order. Every call shares 13001u as the
		/// fifth argument and the same 3.4E+38 pair, and the method always returns 0.
		/// </summary>
		public override int CreateUnitControls(PxUnits units)
		{
			string name;
			name = ResourceStrings.msm(29402);
			units.CreateNewVar(13001u, 2, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29389);
			units.CreateNewVar(13015u, 26, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29385);
			units.CreateNewVar(13002u, 151, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29425);
			units.CreateNewVar(13003u, 62, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29413);
			units.CreateNewVar(13004u, 196, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29334);
			units.CreateNewVar(13005u, 50, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29338);
			units.CreateNewVar(13006u, 50, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29326);
			units.CreateNewVar(13007u, 50, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29363);
			units.CreateNewVar(13008u, 0, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29344);
			units.CreateNewVar(13009u, 2, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29527);
			units.CreateNewVar(13010u, 62, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29510);
			units.CreateNewVar(13011u, 2, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29512);
			units.CreateNewVar(13012u, 62, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29538);
			units.CreateNewVar(13013u, 5, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29466);
			units.CreateNewVar(13014u, 6, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29503);
			units.CreateNewVar(13016u, 5, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29485);
			units.CreateNewVar(13017u, 5, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29658);
			units.CreateNewVar(13018u, 6, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29684);
			units.CreateNewVar(13019u, 5, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29669);
			units.CreateNewVar(13020u, 6, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29587);
			units.CreateNewVar(13021u, 0, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29572);
			units.CreateNewVar(13022u, 29, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29622);
			units.CreateNewVar(13023u, 8, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29602);
			units.CreateNewVar(13024u, 9, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29776);
			units.CreateNewVar(13025u, 7, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29760);
			units.CreateNewVar(13026u, 8, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29818);
			units.CreateNewVar(13027u, 26, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29718);
			units.CreateNewVar(13028u, 26, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29697);
			units.CreateNewVar(13029u, 7, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29747);
			units.CreateNewVar(13030u, 8, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29743);
			units.CreateNewVar(13031u, 2, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29909);
			units.CreateNewVar(13032u, 5, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29893);
			units.CreateNewVar(13033u, 5, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29938);
			units.CreateNewVar(13034u, 5, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29933);
			units.CreateNewVar(13035u, 6, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29829);
			units.CreateNewVar(13036u, 5, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29880);
			units.CreateNewVar(13037u, 2, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29870);
			units.CreateNewVar(13038u, 7, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			// Ids 13039, 13041 and 13045 are the only ones that get two different resource strings
			// for the two name arguments; every other id repeats the same string.
			units.CreateNewVar(13039u, 8, ResourceStrings.msm(30047), ResourceStrings.msm(30026), 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(30054);
			units.CreateNewVar(13040u, 29, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			units.CreateNewVar(13041u, 8, ResourceStrings.msm(29975), ResourceStrings.msm(29954), 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(30014);
			units.CreateNewVar(13042u, 0, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(29994);
			units.CreateNewVar(13043u, 0, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(30169);
			units.CreateNewVar(13044u, 8, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			units.CreateNewVar(13045u, 26, ResourceStrings.msm(30194), ResourceStrings.msm(30176), 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(30111);
			units.CreateNewVar(13046u, 9, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(30092);
			units.CreateNewVar(13047u, 9, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(30137);
			units.CreateNewVar(13048u, 9, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(30292);
			units.CreateNewVar(13049u, 92, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(30327);
			units.CreateNewVar(13050u, 26, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(30306);
			units.CreateNewVar(13051u, 5, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			name = ResourceStrings.msm(30225);
			units.CreateNewVar(13052u, 26, name, name, 13001u, 0u, 3.4E+38, 3.4E+38, -1);
			return 0;
		}

		/// <summary>
		/// Returns 1 when either dialog is cancelled and 0 when the setup dialog is accepted.
		/// </summary>
		public override int Edit(IntPtr wnd, bool bEditable)
		{
			if (ctx == PxBOPVTContext.Undefined)
			{
				NewPVTForm form = new NewPVTForm(ResolveCallback, CallbackHandle, ContextId);
				if (form.ShowDialog() == DialogResult.Cancel)
				{
					// Cancelling the type prompt leaves ctx Undefined, so the next Edit asks
					// again.
					return 1;
				}

				// The chosen context is assigned before CreateNewPVT so that it is in place when
				// the new PVT is built.
				ctx = form.ctx;
				form.Dispose();
				CreateNewPVT();
			}

			return new PxPVTSetup(wnd, this).ShowDialog() == DialogResult.Cancel ? 1 : 0;
		}

		public override int ReadXml(string file)
		{
			return 0;
		}

		public override int WriteXml(string file)
		{
			return 0;
		}

		/// <summary>
		/// Always succeeds; the callback and handle are only read later, when Edit opens
		/// NewPVTForm.
		/// </summary>
		public override int SetResolveCallback(ResolveCB cb, IntPtr handle)
		{
			ResolveCallback = cb;
			CallbackHandle = handle;
			return 0;
		}

		public override int Execute(ref string err)
		{
			// Only the first incoming link is read, and its output object must be a PxBOPVT or the
			// cast throws InvalidCastException; with no link the object is left unchanged and 0 is
			// returned.
			if (Ports[0].incoming.Count != 0)
			{
				PxBOPVT pxBOPVT = (PxBOPVT)Ports[0].incoming[0].outObj;
				DeepCopy(pxBOPVT);
				return 0;
			}
			return 0;
		}

		public override WrkTimestepData GetResults()
		{
			return null;
		}

		[Description("Base setup data")]
		[TypeConverter(typeof(PxBOPVTSetupConverter))]
		[Category("Setup")]
		[Browsable(true)]
		public PxBOPVTSetup Setup => setup;

		[Category("Results")]
		[Browsable(true)]
		[TypeConverter(typeof(PxBOResultsConverter))]
		[Description("Results of the last calculation carried out")]
		public PxBOResults Results => results;

		[Browsable(true)]
		[WrkBrowseable(false)]
		[TypeConverter(typeof(PxBOPVTTableCollectionConverter))]
		[Category("Match data")]
		[Description("Match tables")]
		public ReadOnlyCollection<PxBOPVTTable> MatchTableArray
		{
			// Wraps the live list without copying, so later changes to matchTable show through,
			// and unlike get_MatchTable it never populates; a null list gives null.
			get
			{
				List<PxBOPVTTable> obj = matchTable;
				ReadOnlyCollection<PxBOPVTTable> result;
				if (obj != null)
				{
					result = obj.AsReadOnly();
				}
				else
				{
					result = null;
				}

				return result;
			}
		}

		/// <summary>
		/// Grows the match list through PopulateMatchDataTable(n + 1) when the index is past the
		/// end, and relies on that call to leave at least n + 1 entries before indexing. A negative
		/// n skips the growth when the list exists, and List indexing then throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public PxBOPVTTable get_MatchTable(int n)
		{
			if (matchTable == null || n >= matchTable.Count)
			{
				PopulateMatchDataTable(n + 1);
			}

			return matchTable[n];
		}

		[Category("Tabular data")]
		[Browsable(true)]
		[WrkBrowseable(false)]
		[Description("PVT table (saturated in oil case)")]
		[TypeConverter(typeof(PxBOPVTTableCollectionConverter))]
		public ReadOnlyCollection<PxBOPVTTable> TableArray
		{
			get
			{
				List<PxBOPVTTable> obj = dataTable;

				ReadOnlyCollection<PxBOPVTTable> result;
				if (obj != null)
				{
					result = obj.AsReadOnly();
				}
				else
				{
					result = null;
				}

				return result;
			}
		}

		/// <summary>
		/// Same lazy growth as get_MatchTable, applied to the saturated table list through
		/// PopulateDataTable.
		/// </summary>
		public PxBOPVTTable get_Table(int n)
		{
			if (dataTable == null || n >= dataTable.Count)
			{
				PopulateDataTable(n + 1);
			}

			return dataTable[n];
		}

		[TypeConverter(typeof(PxVarPbBOPVTTableCollectionConverter))]
		[WrkBrowseable(false)]
		[Browsable(true)]
		[Category("Tabular data")]
		[Description("PVT table (undersaturated in oil case)")]
		public ReadOnlyCollection<PxVarPbBOPVTTable> VariablePbTableArray
		{
			get
			{
				List<PxVarPbBOPVTTable> obj = variablePbTable;

				ReadOnlyCollection<PxVarPbBOPVTTable> result;
				if (obj != null)
				{
					result = obj.AsReadOnly();
				}
				else
				{
					result = null;
				}

				return result;
			}
		}

		/// <summary>
		/// IndexerName makes the indexer appear to reflection and other .NET languages as
		/// VariablePbTable instead of Item; it grows the undersaturated list the same way as the
		/// other accessors.
		/// </summary>
		[Category("Tabular data")]
		[Browsable(true)]
		[Description("PVT table (undersaturated in oil case)")]
		[IndexerName("VariablePbTable")]
		public PxVarPbBOPVTTable this[int n]
		{
			get
			{
				if (variablePbTable == null || n >= variablePbTable.Count)
				{
					PopulateUndersaturatedDataTable(n + 1);
				}

				return variablePbTable[n];
			}
		}

		[Description("Fluid type")]
		[Category("General properties")]
		[Browsable(true)]
		public PxBOPVTContext FluidType => ctx;

		/// <summary>
		/// DeepCopy is called on the destination with the source, so data flows from PVTIN into
		/// PVTOUT; PVTOUT that is not a PxBOPVT throws on the cast.
		/// </summary>
		[PxManagedUtils.WrkMethodDescriptor("Make a copy of a PVT file", "ResolveMethod,IFMWFMethod", "Copies data from one black-oil PVT object to another.", "PVTIN~The source PVT object.|PVTOUT~The destination PVT object.")]
		public static int BOCopy(object PVTIN, object PVTOUT)
		{
			((PxBOPVT)PVTOUT).DeepCopy(PVTIN);
			return 0;
		}

		[WrkMethodDescriptor("Initialise a PVT object with a given fluid type", "ResolveMethod,IFMWFMethod", "Initialises an object to the given fluid type. All the current data will be deleted.", "PVTIN~The PVT object to initialise.|fluid~The fluid type (of enumeration 'BOPVTType') to which the fluid should be initialised.")]
		public static int Initialise(PxBOPVT PVTIN, BOPVTType fluid)
		{
			// A BOPVTType value outside the three cases leaves default(PxBOPVTContext), and
			// Reinitialise is still called with it.
			PxBOPVTContext context = default(PxBOPVTContext);
			switch (fluid)
			{
				case BOPVTType.Gas:
					context = PxBOPVTContext.Gas;
					break;
				case BOPVTType.Oil:
					context = PxBOPVTContext.Oil;
					break;
				case BOPVTType.Condensate:
					context = PxBOPVTContext.Condensate;
					break;
			}
			PVTIN.Reinitialise(context);
			return 0;
		}

		/// <summary>
		/// With disposing true, the managed tables are released as well as native state. The
		/// finalizer passes false and frees only native state, because the table objects it would
		/// touch may already have been finalized.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				CleanupAll();
			}
			else
			{
				ReleaseNativeResources();
			}
		}

		~PxBOPVT()
		{
			Dispose(false);
		}

		/// <summary>
		/// Suppressing finalization after the full cleanup keeps the finalizer from calling
		/// ReleaseNativeResources a second time.
		/// </summary>
		public sealed override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

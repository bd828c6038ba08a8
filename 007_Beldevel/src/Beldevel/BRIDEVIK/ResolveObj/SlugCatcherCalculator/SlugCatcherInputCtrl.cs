using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using PxManagedUtils;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PxMathLib;
using Beldevel.BRIDEVIK.ResolveObj.SlugCatcherCalculator;

namespace Beldevel.BRIDEVIK.ResolveObj.SlugCatcherCalculator
{
	#region Description
	/// <summary>
	/// This open server object holds the slug catcher inputs.
	/// </summary>
	#endregion
	#region Inputs
	/// <summary>
	/// SlugCatcher data server collection of input variables available to the user.
	/// </summary>
	#endregion
	#region Outputs
	/// <summary>
	/// SlugCatcher open server object.
	/// </summary>
	#endregion
	public partial class SlugCatcherInput : RslvOpenServerObj, IDisposable
	{
		#region Constructors
		/// <summary> 
		/// </summary>
		/// <param name="sca">The native slug catcher state handle.</param>
		public unsafe SlugCatcherInput (global::NativeState* sca):base()
		{
			// The native state pointer is only stored here; this class never allocates or frees
			// it.
			m_pSCA = sca;
		}
		#endregion //Constructors

		//Internal data ops: general
		#region Dispose/Destructors
		/// <summary>
		/// The standard CLR dispose method. 
		/// </summary>
		/// <remarks>This function is called from within the class instance
		/// destructor call and from the (necessary, but rarely implemented) Dispose methods.</remarks>
		/// <param name="mgd">CLR managed resources should be cleaned up when true (dispose), only unmanaged data cleaned up when false (destruct).</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool mgd) //mgd = managed
		{
			// A true argument means managed cleanup from Dispose(); false means a finalizer path
			// where only unmanaged cleanup may run.
			if(mgd) 
			{
				Destruct();
			}
			else
			{ 
				destructCode();
			}
		}
		/// <summary>
		/// Destructs the instance.
		/// </summary>
		private void Destruct()
		{ 
		}

		/// <summary>
		/// Local placeholder method for actual native code clean-up should it be necessary.
		/// </summary>
		private void destructCode()
		{
		}

		/// <summary>
		/// Standard dispose method to clean up both managed resources and call the destructor.
		/// </summary>
		public sealed override void Dispose()
		{
			//Clean up any managed and destruct any unmanaged resources here
			Dispose(true);
			// Suppressing finalization stops the GC from running the false-path cleanup again
			// after an explicit Dispose.
			GC.SuppressFinalize(this);
		}
		#endregion //Dispose/Destructors

		#region Open-Server API
		/// <summary>
		/// Controls Inquiry, Exec and Push functions.  Here for getting, setting and
		/// notifying of changes on the slugcatcher data server.
		/// </summary>
		/// <param name="osData">Resolve odject stream for passing data.</param>
		/// <returns>Error code. Zero is OK, otherwise the first non-zero status returned by the data server calls.</returns>
		public override int DataServer(RslvOpenServerData osData) 
		{	
			//Intercept the function call for name of this object or it's class, data subscript optional.
			RslvOpenServerData.subStringData dsub = osData.IsName(GetDataServerLabel(),true); //Ignore case for all cases.
			// A null from IsName means the request names another object, so it is passed over with
			// success and the remaining objects can answer.
			if(dsub == null)
			{
				return 0;
			}

			// Each variable is passed on only while the previous calls returned zero.
			Double rholoc = RHOL;
			// Each local copy is passed by ref so the data server can read it or write into it,
			// and is then assigned back to its property, so a written value is kept.
			int ret = osData.ds(global::ResourceStrings.azrd(19388), ref rholoc, new RslvOpenServerVarID(ContextId, 15590)); RHOL = rholoc;
			if (ret == 0) { Double rhogloc = RHOG; ret = osData.ds(global::ResourceStrings.azrd(19387), ref rhogloc, new RslvOpenServerVarID(ContextId, 15591)); RHOG = rhogloc; }
			if (ret == 0) { Double kfctloc = KFCT; ret = osData.ds(global::ResourceStrings.azrd(24220), ref kfctloc, new RslvOpenServerVarID(ContextId, 15592)); KFCT = kfctloc; }
			if (ret == 0) { Double rtloc = RT; ret = osData.ds(global::ResourceStrings.azrd(24146), ref rtloc, new RslvOpenServerVarID(ContextId, 15593)); RT = rtloc; }
			if (ret == 0) { Double dialoc = DIA; ret = osData.ds(global::ResourceStrings.azrd(16708), ref dialoc, new RslvOpenServerVarID(ContextId, 15594)); DIA = dialoc; }
			if (ret == 0) { Double ltdloc = LTD; ret = osData.ds(global::ResourceStrings.azrd(24219), ref ltdloc, new RslvOpenServerVarID(ContextId, 15596)); LTD = ltdloc; }
			if (ret == 0) { Double qlloc = QL; ret = osData.ds(global::ResourceStrings.azrd(24215), ref qlloc, new RslvOpenServerVarID(ContextId, 15597)); QL = qlloc; }
			if (ret == 0) { Double qgloc = QG; ret = osData.ds(global::ResourceStrings.azrd(24208), ref qgloc, new RslvOpenServerVarID(ContextId, 15598)); QG = qgloc; }
			if (ret == 0) { Double lsfsloc = LSFS; ret = osData.ds(global::ResourceStrings.azrd(24205), ref lsfsloc, new RslvOpenServerVarID(ContextId, 15599)); LSFS = lsfsloc; }
			if (ret == 0) { Double gsfbloc = GSFB; ret = osData.ds(global::ResourceStrings.azrd(24200), ref gsfbloc, new RslvOpenServerVarID(ContextId, 15600)); GSFB = gsfbloc; }
			if (ret == 0) { Double mnsleloc = MNSLE; ret = osData.ds(global::ResourceStrings.azrd(24199), ref mnsleloc, new RslvOpenServerVarID(ContextId, 15601)); MNSLE = mnsleloc; }
			if (ret == 0) { Double mnbleloc = MNBLE; ret = osData.ds(global::ResourceStrings.azrd(24317), ref mnbleloc, new RslvOpenServerVarID(ContextId, 15602)); MNBLE = mnbleloc; }
			if (ret == 0) { Double mnfrqloc = MNFRQ; ret = osData.ds(global::ResourceStrings.azrd(24315), ref mnfrqloc, new RslvOpenServerVarID(ContextId, 15603)); MNFRQ = mnfrqloc; }
			// SLE1000, BLE1000 and FRQ1000 have their own variable IDs, 15627 to 15629, with the
			// units of MNSLE, MNBLE and MNFRQ just above.
			if (ret == 0) { Double sle1000loc = SLE1000; ret = osData.ds(global::ResourceStrings.azrd(24305), ref sle1000loc, new RslvOpenServerVarID(ContextId, 15627)); SLE1000 = sle1000loc; }
			if (ret == 0) { Double ble1000loc = BLE1000; ret = osData.ds(global::ResourceStrings.azrd(24297), ref ble1000loc, new RslvOpenServerVarID(ContextId, 15628)); BLE1000 = ble1000loc; }
			if (ret == 0) { Double frq1000loc = FRQ1000; ret = osData.ds(global::ResourceStrings.azrd(24289), ref frq1000loc, new RslvOpenServerVarID(ContextId, 15629)); FRQ1000 = frq1000loc; }
			if (ret == 0) { Double mulloc = MUL; ret = osData.ds(global::ResourceStrings.azrd(19382), ref mulloc, new RslvOpenServerVarID(ContextId, 15604)); MUL = mulloc; }
			if (ret == 0) { Double tdloc = TD; ret = osData.ds(global::ResourceStrings.azrd(24281), ref tdloc, new RslvOpenServerVarID(ContextId, 15620)); TD = tdloc; }
			if (ret == 0) { Double pgqloc = PGQ; ret = osData.ds(global::ResourceStrings.azrd(24282), ref pgqloc, new RslvOpenServerVarID(ContextId, 15633)); PGQ = pgqloc; }
			if (ret == 0) { Double pgtloc = PGT; ret = osData.ds(global::ResourceStrings.azrd(24278), ref pgtloc, new RslvOpenServerVarID(ContextId, 15634)); PGT = pgtloc; }
			if (ret == 0) { Double qoutloc = QOUT; ret = osData.ds(global::ResourceStrings.azrd(24274), ref qoutloc, new RslvOpenServerVarID(ContextId, 15635)); QOUT = qoutloc; }
			// NLL uses the same label and variable ID, 15610, in both the input and the output
			// data servers.
			if (ret == 0) { Double nllloc = NLL; ret = osData.ds(global::ResourceStrings.azrd(24189), ref nllloc, new RslvOpenServerVarID(ContextId, 15610)); NLL = nllloc; }
			if (ret == 0) { Double apiloc = API; ret = osData.ds(global::ResourceStrings.azrd(24265), ref apiloc, new RslvOpenServerVarID(ContextId, 15637)); API = apiloc; }

			// On an Execute call that fails, the label is appended so the message shows which
			// object failed; Inquiry and other calls return the code without it.
			if (ret > 0 && osData.FunctionType == RslvFuncType.Execute)
				osData.AppendString(GetDataServerLabel());
			return ret;
		}
		#endregion

		/// <summary>
		/// Returns the name for the data server.
		/// </summary>
		/// <returns>Dataserver label.</returns>
		public override String GetDataServerLabel()
		{
			return global::ResourceStrings.azrd(24261);
		}

		public int GetStream(WrkByteStreamer str)
		{

			try
			{

				// The version goes first so SetStream can decide how to interpret the fields that
				// follow it.
				str.Write(BitConverter.GetBytes(StreamVersion)); //Stream format version, up to 65535

				// The five mode and flag values are written as Int32 and read back with ToInt32;
				// the rest are doubles. Changing a property's type changes its byte width and
				// breaks every stored stream.
				str.Write(BitConverter.GetBytes(MODE));
				str.Write(BitConverter.GetBytes(KMD));
				str.Write(BitConverter.GetBytes(RTMD));
				str.Write(BitConverter.GetBytes(DIM));
				str.Write(BitConverter.GetBytes(GEO));
				str.Write(BitConverter.GetBytes(RHOL));
				str.Write(BitConverter.GetBytes(RHOG));
				str.Write(BitConverter.GetBytes(KFCT));
				str.Write(BitConverter.GetBytes(RT));
				str.Write(BitConverter.GetBytes(DIA));
				str.Write(BitConverter.GetBytes(LTD));
				str.Write(BitConverter.GetBytes(QL));
				str.Write(BitConverter.GetBytes(QG));
				str.Write(BitConverter.GetBytes(LSFS));
				str.Write(BitConverter.GetBytes(GSFB));
				str.Write(BitConverter.GetBytes(MNSLE));
				str.Write(BitConverter.GetBytes(MNBLE));
				str.Write(BitConverter.GetBytes(MNFRQ));
				str.Write(BitConverter.GetBytes(SLE1000));
				str.Write(BitConverter.GetBytes(BLE1000));
				str.Write(BitConverter.GetBytes(FRQ1000));
				str.Write(BitConverter.GetBytes(MUL));
				str.Write(BitConverter.GetBytes(TD));
				str.Write(BitConverter.GetBytes(PGQ));
				str.Write(BitConverter.GetBytes(PGT));
				str.Write(BitConverter.GetBytes(QOUT));
				str.Write(BitConverter.GetBytes(NLL));
				// API was added last for version 2, so it must stay at the end of the stream,
				// where SetStream reads it conditionally.
				str.Write(BitConverter.GetBytes(API));
			}
			catch (Exception)
			{
				// Any failure partway leaves a partial stream behind; the caller only gets 1.
				return 1;
			}
			return 0;
		}

		public int SetStream(WrkByteStreamer str)
		{

			try
			{
				// The version is read as a full Int32, matching the four bytes GetStream writes
				// for StreamVersion; every later field must be read in exactly the order GetStream
				// writes it, because nothing in the stream marks where one value ends.
				Int32 versMajor =  BitConverter.ToInt32(str.Read(), 0); //up to 65535
				MODE = BitConverter.ToInt32(str.Read(), 0);
				KMD = BitConverter.ToInt32(str.Read(), 0);
				RTMD = BitConverter.ToInt32(str.Read(), 0);
				DIM = BitConverter.ToInt32(str.Read(), 0);
				GEO = BitConverter.ToInt32(str.Read(), 0);
				RHOL = BitConverter.ToDouble(str.Read(), 0);
				// Streams older than version 2 still carry RHOL bytes, so they are read to keep
				// the position in step and then replaced with RslvConstants.LdNA.
				if (versMajor < 2)
					RHOL = RslvConstants.LdNA;

				RHOG = BitConverter.ToDouble(str.Read(), 0);
				// RHOG is treated like RHOL: in pre-version-2 streams it is read to stay aligned,
				// then replaced with LdNA.
				if (versMajor < 2)
					RHOG = RslvConstants.LdNA;

				KFCT = BitConverter.ToDouble(str.Read(), 0);
				RT = BitConverter.ToDouble(str.Read(), 0);
				DIA = BitConverter.ToDouble(str.Read(), 0);
				LTD = BitConverter.ToDouble(str.Read(), 0);
				QL = BitConverter.ToDouble(str.Read(), 0);
				QG = BitConverter.ToDouble(str.Read(), 0);
				LSFS = BitConverter.ToDouble(str.Read(), 0);
				GSFB = BitConverter.ToDouble(str.Read(), 0);
				MNSLE = BitConverter.ToDouble(str.Read(), 0);
				MNBLE = BitConverter.ToDouble(str.Read(), 0);
				MNFRQ = BitConverter.ToDouble(str.Read(), 0);
				SLE1000 = BitConverter.ToDouble(str.Read(), 0);
				BLE1000 = BitConverter.ToDouble(str.Read(), 0);
				FRQ1000 = BitConverter.ToDouble(str.Read(), 0);
				MUL = BitConverter.ToDouble(str.Read(), 0);
				// MUL is also overridden with LdNA for streams below version 2, after its bytes
				// have been consumed.
				if (versMajor < 2)
					MUL = RslvConstants.LdNA;

				TD = BitConverter.ToDouble(str.Read(), 0);
				PGQ = BitConverter.ToDouble(str.Read(), 0);
				PGT = BitConverter.ToDouble(str.Read(), 0);
				QOUT = BitConverter.ToDouble(str.Read(), 0);
				NLL = BitConverter.ToDouble(str.Read(), 0);
				// API is read only for version 2 and later, so older streams end after NLL and API
				// keeps whatever value it already had.
				if (versMajor > 1)
					API = BitConverter.ToDouble(str.Read(), 0);
			}
			catch (Exception)
			{
				// On failure the fields read before the exception keep their new values and the
				// rest keep their old ones, so the object can be left partly updated.
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Raising this value means SetStream must branch on the new number for every field whose
		/// layout changes, as it does for versions below 2; older streams must stay readable.
		/// </summary>
		internal static Int32 StreamVersion = 2; //Stream format version
		#region Internal Data Members
		private unsafe global::NativeState* m_pSCA;
		#endregion //Internal Data Members
	}

	#region Description
	/// <summary>
	/// This is the class used to store the slugcatcher results in memory.
	/// </summary>
	#endregion
	public class SlugCatcherProfileResult
	{
		/// <summary>
		/// A plain container of per-profile result values with no validation; the doubles start at
		/// 0 and the int flags at 0 until they are set.
		/// </summary>
		public double SCTOTPK
		{
			set { SCTOTPK_backing = value; }
			get { return SCTOTPK_backing; }
		}
		
		public double SCHLV
		{
			set { SCHLV_backing = value; }
			get { return SCHLV_backing; }
		}
		
		public double SCPKTM
		{
			set { SCPKTM_backing = value; }
			get { return SCPKTM_backing; }
		}
		
		public double SCCLTM
		{
			set { SCCLTM_backing = value; }
			get { return SCCLTM_backing; }
		}

		public double UMAXG
		{
			set { UMAXG_backing = value; }
			get { return UMAXG_backing; }
		}
		
		public double UMAXL
		{
			set { UMAXL_backing = value; }
			get { return UMAXL_backing; }
		}
		public double SCNLL
		{
			set { SCNLL_backing = value; }
			get { return SCNLL_backing; }
		}
		public double SCHLL
		{
			set { SCHLL_backing = value; }
			get { return SCHLL_backing; }
		}
		public double SCTLV
		{
			set { SCTLV_backing = value; }
			get { return SCTLV_backing; }
		}
		public double SCSURPK
		{
			set { SCSURPK_backing = value; }
			get { return SCSURPK_backing; }
		}
		public double ULIQ
		{
			set { ULIQ_backing = value; }
			get { return ULIQ_backing; }
		}
		public double UGAS
		{
			set { UGAS_backing = value; }
			get { return UGAS_backing; }
		}
		public int COFLG
		{
			set { COFLG_backing = value; }
			get { return COFLG_backing; }
		}
		public int CUFLG
		{
			set { CUFLG_backing = value; }
			get { return CUFLG_backing; }
		}
		public int SCVFLG
		{
			set { SCVFLG_backing = value; }
			get { return SCVFLG_backing; }
		}

		// Backing fields...
		private double SCTOTPK_backing;
		private double SCHLV_backing;
		private double SCPKTM_backing;
		private double SCCLTM_backing;
		private double UMAXG_backing;
		private double UMAXL_backing;
		private double SCNLL_backing;
		private double SCHLL_backing;
		private double SCTLV_backing;
		private double SCSURPK_backing;
		private double ULIQ_backing;
		private double UGAS_backing;
		private int COFLG_backing;
		private int CUFLG_backing;
		private int SCVFLG_backing;
	} //End of class SlugcatcherProfile

	#region Description
	/// <summary>
	/// This open server object receives data from the calculation function and stores it.
	/// </summary>
	#endregion
	#region Inputs
	/// <summary>
	/// SlugCatcher data server collection of output variables available to the user.
	/// </summary>
	#endregion
	#region Outputs
	/// <summary>
	/// Object for receiving calculation results from native system and passing it back.
	/// </summary>
	#endregion
	public partial class SlugCatcherOutput : RslvOpenServerObj, IDisposable
	{
		#region Constructors
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="pSca">the information to perform the calcs</param>
		public unsafe SlugCatcherOutput (global::NativeState* pSca):base()
		{
			m_pSCA = pSca;
		}

		#endregion//Constructors

		//Internal data ops: general
		#region Dispose/Destructors
		/// <summary>
		/// The standard CLR dispose method. 
		/// </summary>
		/// <remarks>This function is called from within the class instance
		/// destructor call and from the (necessary, but rarely implemented) Dispose methods.</remarks>
		/// <param name="mgd">CLR managed resources should be cleaned up when true (dispose), only unmanaged data cleaned up when false (destruct).</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool mgd) //mgd = managed
		{
			if(mgd) 
			{
				Destruct();
			}
			else
			{ 
				destructCode();
			}
		}
		/// <summary>
		/// Destructs the instance.
		/// </summary>
		private void Destruct()
		{
			// On the managed path, this class also runs the native cleanup step, so both paths
			// reach destructCode.
			destructCode();
		}

		/// <summary>
		/// Local placeholder method for actual native code clean-up should it be necessary.
		/// </summary>
		private void destructCode()
		{
		}

		/// <summary>
		/// Standard dispose method to clean up both managed resources and call the destructor.
		/// </summary>
		public sealed override void Dispose()
		{
			//Clean up any managed and destruct any unmanaged resources here
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion//Dispose/Destructors

		#region Open-Server API
		/// <summary>
		/// Controls Inquiry, Exec and Push functions.  Here for getting, setting and
		/// notifying of changes on the slugcatcher data server.
		/// </summary>
		/// <param name="osData">Resolve odject stream for passing data.</param>
		/// <returns>Error code. Zero is OK, otherwise the first non-zero status returned by the data server calls.</returns>
		public override int DataServer(RslvOpenServerData osData) 
		{	
			//Intercept the function call for name of this object or it's class, data subscript optional.
			RslvOpenServerData.subStringData dsub = osData.IsName(GetDataServerLabel(),true); //Ignore case for all cases.
			if(dsub == null)
			{
				return 0;
			}

			// Each variable is passed on only while the previous calls returned zero.
			Double pktvloc = PKTV;
			// The same short-circuit chain is used as for the inputs: the first non-zero status
			// stops the rest and is returned.
			int ret = osData.ds(global::ResourceStrings.azrd(24099), ref pktvloc, new RslvOpenServerVarID(ContextId, 15605)); PKTV = pktvloc;
			if (ret == 0) { Double pksrgvloc = PKSRGV; ret = osData.ds(global::ResourceStrings.azrd(24094), ref pksrgvloc, new RslvOpenServerVarID(ContextId, 15606)); PKSRGV = pksrgvloc; }
			if (ret == 0) { Double tvloc = TV; ret = osData.ds(global::ResourceStrings.azrd(24087), ref tvloc, new RslvOpenServerVarID(ContextId, 15613)); TV = tvloc; }
			if (ret == 0) { Double srgvloc = SRGV; ret = osData.ds(global::ResourceStrings.azrd(24080), ref srgvloc, new RslvOpenServerVarID(ContextId, 15614)); SRGV = srgvloc; }
			if (ret == 0) { Double hlvloc = HLV; ret = osData.ds(global::ResourceStrings.azrd(24079), ref hlvloc, new RslvOpenServerVarID(ContextId, 15607)); HLV = hlvloc; }
			if (ret == 0) { Double pktmloc = PKTM; ret = osData.ds(global::ResourceStrings.azrd(24075), ref pktmloc, new RslvOpenServerVarID(ContextId, 15608)); PKTM = pktmloc; }
			if (ret == 0) { Double cltmloc = CLTM; ret = osData.ds(global::ResourceStrings.azrd(24070), ref cltmloc, new RslvOpenServerVarID(ContextId, 15609)); CLTM = cltmloc; }
			if (ret == 0) { Double nllloc = NLL; ret = osData.ds(global::ResourceStrings.azrd(24189), ref nllloc, new RslvOpenServerVarID(ContextId, 15610)); NLL = nllloc; }
			if (ret == 0) { Double hllloc = HLL; ret = osData.ds(global::ResourceStrings.azrd(24185), ref hllloc, new RslvOpenServerVarID(ContextId, 15632)); HLL = hllloc; }
			if (ret == 0) { Double umaxgloc = UMAXG; ret = osData.ds(global::ResourceStrings.azrd(24181), ref umaxgloc, new RslvOpenServerVarID(ContextId, 15611)); UMAXG = umaxgloc; }
			if (ret == 0) { Double umaxlloc = UMAXL; ret = osData.ds(global::ResourceStrings.azrd(24179), ref umaxlloc, new RslvOpenServerVarID(ContextId, 15612)); UMAXL = umaxlloc; }
			if (ret == 0) { Double uliqloc = ULIQ; ret = osData.ds(global::ResourceStrings.azrd(24169), ref uliqloc, new RslvOpenServerVarID(ContextId, 15616)); ULIQ = uliqloc; }
			if (ret == 0) { Double ugasloc = UGAS; ret = osData.ds(global::ResourceStrings.azrd(24164), ref ugasloc, new RslvOpenServerVarID(ContextId, 15615)); UGAS = ugasloc; }
			// COFLG, CUFLG and VFLG go through the int overload of ds, so they are exchanged as
			// integers and not as doubles.
			if (ret == 0) { int coflgloc = COFLG; ret = osData.ds(global::ResourceStrings.azrd(24163), ref coflgloc, new RslvOpenServerVarID(ContextId, 15617)); COFLG = coflgloc; }
			if (ret == 0) { int cuflgloc = CUFLG; ret = osData.ds(global::ResourceStrings.azrd(24153), ref cuflgloc, new RslvOpenServerVarID(ContextId, 15618)); CUFLG = cuflgloc; }
			if (ret == 0) { int vflgloc = VFLG; ret = osData.ds(global::ResourceStrings.azrd(24151), ref vflgloc, new RslvOpenServerVarID(ContextId, 15619)); VFLG = vflgloc; }
			// RT uses the same label and ID, 15593, as the input object's RT.
			if (ret == 0) { Double rtloc = RT; ret = osData.ds(global::ResourceStrings.azrd(24146), ref rtloc, new RslvOpenServerVarID(ContextId, 15593)); RT = rtloc; }
			if (ret == 0) { Double scvolloc = SCVOL; ret = osData.ds(global::ResourceStrings.azrd(24143), ref scvolloc, new RslvOpenServerVarID(ContextId, 15595)); SCVOL = scvolloc; }
			if (ret == 0) { Double lsfbloc = LSFB; ret = osData.ds(global::ResourceStrings.azrd(24133), ref lsfbloc, new RslvOpenServerVarID(ContextId, 15622)); LSFB = lsfbloc; }
			if (ret == 0) { Double gsfsloc = GSFS; ret = osData.ds(global::ResourceStrings.azrd(24128), ref gsfsloc, new RslvOpenServerVarID(ContextId, 15621)); GSFS = gsfsloc; }
			if (ret == 0) { Double srlloc = SRL; ret = osData.ds(global::ResourceStrings.azrd(24255), ref srlloc, new RslvOpenServerVarID(ContextId, 15623)); SRL = srlloc; }
			if (ret == 0) { Double srgloc = SRG; ret = osData.ds(global::ResourceStrings.azrd(24251), ref srgloc, new RslvOpenServerVarID(ContextId, 15624)); SRG = srgloc; }
			if (ret == 0) { Double brlloc = BRL; ret = osData.ds(global::ResourceStrings.azrd(24247), ref brlloc, new RslvOpenServerVarID(ContextId, 15625)); BRL = brlloc; }
			if (ret == 0) { Double brgloc = BRG; ret = osData.ds(global::ResourceStrings.azrd(24243), ref brgloc, new RslvOpenServerVarID(ContextId, 15626)); BRG = brgloc; }

			if (ret > 0 && osData.FunctionType == RslvFuncType.Execute)
				osData.AppendString(GetDataServerLabel());
			return ret;
		}
		#endregion

		/// <summary>
		/// Returns the name for the data server.
		/// </summary>
		/// <returns>Dataserver label.</returns>
		public override String GetDataServerLabel()
		{
			return global::ResourceStrings.azrd(24239);
		}


		public int GetStream(WrkByteStreamer str)
		{

			try
			{
				// This object only writes a stream; nothing shown here reads it back, so the
				// layout below is all a reader has to go on.
				str.Write(BitConverter.GetBytes(StreamVersion)); //Stream format version, up to 65535

				str.Write(BitConverter.GetBytes(PKTV));
				str.Write(BitConverter.GetBytes(PKSRGV));
				str.Write(BitConverter.GetBytes(TV));
				str.Write(BitConverter.GetBytes(SRGV));
				str.Write(BitConverter.GetBytes(HLV));
				str.Write(BitConverter.GetBytes(PKTM));
				str.Write(BitConverter.GetBytes(CLTM));
				str.Write(BitConverter.GetBytes(NLL));
				str.Write(BitConverter.GetBytes(HLL));
				str.Write(BitConverter.GetBytes(UMAXG));
				str.Write(BitConverter.GetBytes(UMAXL));
				str.Write(BitConverter.GetBytes(ULIQ));
				str.Write(BitConverter.GetBytes(UGAS));
				// The three flags are written as 4-byte ints between the doubles, so a reader must
				// switch width at this point.
				str.Write(BitConverter.GetBytes(COFLG));
				str.Write(BitConverter.GetBytes(CUFLG));
				str.Write(BitConverter.GetBytes(VFLG));
				str.Write(BitConverter.GetBytes(RT));
				str.Write(BitConverter.GetBytes(SCVOL));
				str.Write(BitConverter.GetBytes(LSFB));
				str.Write(BitConverter.GetBytes(GSFS));
				str.Write(BitConverter.GetBytes(SRL));
				str.Write(BitConverter.GetBytes(SRG));
				str.Write(BitConverter.GetBytes(BRL));
				str.Write(BitConverter.GetBytes(BRG));
			}
			catch (Exception)
			{
				return 1;
			}
			return 0;
		}
		#region Internal Data Members
		internal static Int32 StreamVersion = 2; //Stream format version
		private unsafe global::NativeState* m_pSCA;
		internal PxMathLib.DataSet dataSet;
		#endregion //Internal Data Members
	}
}

#region Description
/// <summary>
/// The managed class implementing the IExpandableObjectConverter interface.
/// </summary>
#endregion
internal class SlugCatcherInputConverter : ExpandableObjectConverter
{
	/// <summary>
	/// Returns whether this converter can convert an object of the given type to the type of this converter using the specified context.
	/// </summary>
	/// <param name="context">A type descriptor through which additional context can be provided.</param>
	/// <param name="destinationType">The type you want to convert to. </param>
	/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if (destinationType == typeof(SlugCatcherInput))
			return true;

		//Otherwise call the base converter.
		return base.CanConvertTo(context, destinationType);
	}	

	/// <summary>
	/// Converts the given value object to the specified type, using the specified context and culture information.
	/// </summary>
	/// <param name="context">A type descriptor through which additional context can be provided.</param>
	/// <param name="culture">A CultureInfo object. If a null reference (Nothing in Visual Basic) is passed, the current culture is assumed. </param>
	/// <param name="value">The  Object to convert. </param>
	/// <param name="destinationType">The Type to convert the value parameter to. </param>
	/// <returns></returns>
	public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
	{
		// A value of another type throws InvalidCastException here before the base converter is
		// reached.
		SlugCatcherInput scInput = (SlugCatcherInput)value;

		if(scInput != null)
		{
			// In a property grid this shows an empty string for the collapsed object, while the
			// expandable converter still lists its child properties.
			if (destinationType == typeof(string))
				return "";//For now, we dont' want to display strings.
		}
		
		//Otherwise call the base converter.
		return base.ConvertTo(context, culture, value, destinationType);
	}
}//End class SlugCatcherInputConverter

#region Description
/// <summary>
/// The managed class implementing the IExpandableObjectConverter interface.
/// </summary>
#endregion
#region SlugCatcher Design-time Type Converters
internal class SlugCatcherOutputConverter : ExpandableObjectConverter
{
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if (destinationType == typeof(SlugCatcherOutput))
			return true;

		//Otherwise call the base converter.
		return base.CanConvertTo(context, destinationType);
	}	

	public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
	{
		// The direct cast throws on any value that is not a SlugCatcherOutput, and a null value
		// goes straight to the base converter.
		SlugCatcherOutput scOutput = (SlugCatcherOutput)value;

		if(scOutput != null)
		{
			if (destinationType == typeof(string))
				return "";//For now, we dont' want to display strings.
		}
		
		//Otherwise call the base converter.
		return base.ConvertTo(context, culture, value, destinationType);
	}
}//End class SlugCatcherOutputConverter
#endregion //SlugCatcher Design-time Type Converters

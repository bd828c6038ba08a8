using System;
using System.Security;
using PxUnitsMgd;
using LogMgd;
using Beldevel.BRIDEVIK.Resolve.Msgs;
using Beldevel.BRIDEVIK.Resolve.TypeDefs;
using Beldevel.BRIDEVIK.ResolveObj.Mgd;
using Beldevel.BRIDEVIK.ResolveObj.Msgs;
using ResolveObjMarshal;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
	/// <summary>
	///   Managed wrapper around the native separator or chiller results object.
	/// </summary>
	[Serializable()]
	unsafe public partial class PathToSurfacePlantResults : RslvOpenServerObj {
		/// <summary>
		/// Not serialized, so a deserialized copy has a null native pointer and must not be read
		/// through it.
		/// </summary>
		[NonSerialized] private clj* _ptrNative_clj;
		public PathToSurfacePlantResults( IntPtr p ) { _ptrNative_clj = (clj*)p.ToPointer(); }
		/// <summary>
		/// Leaves the native pointer null; the temperature and pressure need the IntPtr
		/// constructor.
		/// </summary>
		public PathToSurfacePlantResults() { _ptrNative_clj = null; }

		/// <summary>
		///   Returns the pointer to the native object encapsulated in the wrapper.
		///   Warning!  For internal use only.
		/// </summary>
		public IntPtr getNativePtr()
		{
			IntPtr result = new IntPtr(_ptrNative_clj); return result;
		}
		public static void CreateUnits( PxUnits units )
		{
			// Temperature and pressure use different second arguments, 6 and 5, and their own unit
			// ids, which must match the ids given to RslvOpenServerVarID in DataServer.
			units.CreateNewVar( PathToSurfacePlantResults.UnitTemperatureUnit, 6, "UnitTemperature", "UnitTemperature", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1 );
			units.CreateNewVar( PathToSurfacePlantResults.UnitPressureUnit, 5, "UnitPressure", "UnitPressure", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1 );
		}

		/// <summary>
		///   Supplies the results to a client through the DataServer protocol.
		/// </summary>
		public override int DataServer( RslvOpenServerData osData ) {
			double doubleResult = this.UnitTemperature; int localError = 0;
			// The first nonzero code from ds is returned at once, so pressure is not sent if
			// temperature fails.
			if( 0 != (localError = osData.ds( "UN_TEMP", ref doubleResult, new RslvOpenServerVarID( ContextId, PathToSurfacePlantResults.UnitTemperatureUnit ) )) ) { return localError; }
			doubleResult = this.UnitPressure; if( 0 != (localError = osData.ds( "UN_PRES", ref doubleResult, new RslvOpenServerVarID( ContextId, PathToSurfacePlantResults.UnitPressureUnit ) )) ) { return localError; }
			return 0;
		}

		#region Custom Code

		/// <summary>
		/// Static and mutable; CreateUnits and DataServer both read it, so a change must happen
		/// before units are created.
		/// </summary>
		public static uint UnitTemperatureUnit = 16174u;

		public static uint UnitPressureUnit = 16175u;
		#endregion
	};
}

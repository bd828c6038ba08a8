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
	///   Managed wrapper around the native path to surface joint results object.
	/// </summary>
	[Serializable()]
	unsafe public class PathToSurfaceJointResults : RslvOpenServerObj {
		/// <summary>
		/// Not serialized, so a deserialized copy has a null native pointer.
		/// </summary>
		[NonSerialized] private cli* _ptrNative_cli;
		public PathToSurfaceJointResults( IntPtr p ) { _ptrNative_cli = (cli*)p.ToPointer(); }
		public PathToSurfaceJointResults() { _ptrNative_cli = null; }

		/// <summary>
		///   Returns the pointer to the native object encapsulated in the wrapper.
		///   Warning!  For internal use only.
		/// </summary>
		public IntPtr getNativePtr()
		{
			IntPtr result = new IntPtr(_ptrNative_cli); return result;
		}
		public static void CreateUnits( PxUnits units )
		{
		}

		/// <summary>
		///   Supplies the results to a client through the DataServer protocol.
		/// </summary>
		public override int DataServer( RslvOpenServerData osData ) {
			// No joint values are sent; the call always reports success.
			return 0;
		}
	};
}

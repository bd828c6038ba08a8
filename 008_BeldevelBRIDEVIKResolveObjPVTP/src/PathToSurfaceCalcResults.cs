using System;
using System.Collections.Generic;
using System.ComponentModel;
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
	///   Managed wrapper around the native path to surface calculation results object.
	/// </summary>
	[Serializable()]
	unsafe public partial class PathToSurfaceCalcResults : RslvOpenServerObj {
		/// <summary>
		/// Not serialized, so a deserialized copy has a null native pointer.
		/// </summary>
		[NonSerialized] private clk* _ptrNative_clk;
		public PathToSurfaceCalcResults( IntPtr p ) { _ptrNative_clk = (clk*)p.ToPointer(); }
		public PathToSurfaceCalcResults() { _ptrNative_clk = null; }

		/// <summary>
		///   Returns the pointer to the native object encapsulated in the wrapper.
		///   Warning!  For internal use only.
		/// </summary>
		public IntPtr getNativePtr()
		{
			IntPtr result = new IntPtr(_ptrNative_clk); return result;
		}
		public static void CreateUnits( PxUnits units )
		{
		}

		/// <summary>
		///   Supplies the results to a client through the DataServer protocol.
		/// </summary>
		public override int DataServer( RslvOpenServerData osData ) {
			// Only the HasResults flag is sent; the separator, chiller and joint lists are not
			// sent here, and the ds code is returned as is.
			int intResult = this.HasResults; return osData.ds( "HasResults", ref intResult, new RslvOpenServerVarID( ContextId, 0 ) );
		}

		/// <summary>
		///   Nested class accessor getter for clk::SeparatorResultsArray
		/// </summary>
		[PxManagedUtils.WrkBrowseableAttribute( false )]
		[Description( "Separator Results List" )]
		[Category( "Path to Surface calculation results" )]
		public List<PathToSurfacePlantResults> SeparatorResultsArray
		{
			get
			{
				// A new list is built on every read, so changes to it do not reach the native
				// results.
				List<PathToSurfacePlantResults> tempList = new List<PathToSurfacePlantResults>();
				// SeparatorCount is read on every pass; a count of zero or less gives an empty
				// list, not null.
				for (int i = 0; i < SeparatorCount; ++i) {
					tempList.Add(this.get_SeparatorResults(i));
				}
				return tempList;
			}
		}

		/// <summary>
		///   Nested class accessor getter for clk::ChillerResultsArray
		/// </summary>
		[PxManagedUtils.WrkBrowseableAttribute( false )]
		[Description( "Chiller Results List" )]
		[Category( "Path to Surface calculation results" )]
		public List<PathToSurfacePlantResults> ChillerResultsArray
		{
			get
			{
				List<PathToSurfacePlantResults> tempList = new List<PathToSurfacePlantResults>();
				// Chillers use the same plant results type as separators but come from their own
				// count and accessor.
				for (int i = 0; i < ChillerCount; ++i) {
					tempList.Add(this.get_ChillerResults(i));
				}
				return tempList;
			}
		}

		/// <summary>
		///   Nested class accessor getter for clk::JointResultsArray
		/// </summary>
		[PxManagedUtils.WrkBrowseableAttribute( false )]
		[Description( "Joint Results List" )]
		[Category( "Path to Surface calculation results" )]
		public List<PathToSurfaceJointResults> JointResultsArray
		{
			get
			{
				List<PathToSurfaceJointResults> tempList = new List<PathToSurfaceJointResults>();
				for (int i = 0; i < JointCount; ++i) {
					// Joints come from the indexer, not a named accessor, and a count of zero or
					// less gives an empty list.
					tempList.Add(this[i]);
				}
				return tempList;
			}
		}

		#region Custom Code
		#endregion
	};
}

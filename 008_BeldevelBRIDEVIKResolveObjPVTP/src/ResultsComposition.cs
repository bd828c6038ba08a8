using System;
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
	///   Managed wrapper around the native composition results object.
	/// </summary>
	[Serializable()]
	unsafe public partial class ResultsComposition : RslvOpenServerObj {
		/// <summary>
		/// Not serialized, so a deserialized copy has a null native pointer and must not be read
		/// through it.
		/// </summary>
		[NonSerialized] private global::clh* _ptrNative_clh;
		public ResultsComposition( IntPtr p ) { _ptrNative_clh = (global::clh*)p.ToPointer(); }
		/// <summary>
		/// Leaves the native pointer null; members that read native data need the IntPtr
		/// constructor.
		/// </summary>
		public ResultsComposition() { _ptrNative_clh = null; }

		/// <summary>
		///   Returns the pointer to the native object encapsulated in the wrapper.
		///   Warning!  For internal use only.
		/// </summary>
		public IntPtr getNativePtr()
		{
			IntPtr result = new IntPtr(_ptrNative_clh); return result;
		}
		public static void CreateUnits( PxUnits units )
		{
			// The first argument must be the same unit id later given to RslvOpenServerVarID in
			// DataServer, so both weights resolve to the variables registered here.
			units.CreateNewVar( ResultsComposition.ResidualWeightUnit, 227, "ResidualWeight", "ResidualWeight", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1 );
			units.CreateNewVar( ResultsComposition.StartCalcWeightUnit, 227, "StartCalcWeight", "StartCalcWeight", 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1 );
		}

		/// <summary>
		///   Supplies the results to a client through the DataServer protocol.
		/// </summary>
		public override int DataServer( RslvOpenServerData osData ) {
			double doubleResult; int localError = 0;
			// Each value is sent in a fixed order and the first nonzero code from ds is returned
			// at once, so later values are not sent after a failure.
			int intResult = this.NumComponents; if( 0 != (localError = osData.ds( "Nc", ref intResult, new RslvOpenServerVarID( ContextId, 0 ) )) ) { return localError; }
			doubleResult = this.AverageMolecularWeight; if( 0 != (localError = osData.ds( "Avgmw", ref doubleResult, new RslvOpenServerVarID( ContextId, 0 ) )) ) { return localError; }
			doubleResult = this.ResidualAmount; if( 0 != (localError = osData.ds( "Residualamt", ref doubleResult, new RslvOpenServerVarID( ContextId, 0 ) )) ) { return localError; }
			// Only the two weights carry a unit id; the count, molecular weight and residual
			// amount go out with unit id zero.
			doubleResult = this.ResidualWeight; if( 0 != (localError = osData.ds( "Residualwt", ref doubleResult, new RslvOpenServerVarID( ContextId, ResultsComposition.ResidualWeightUnit ) )) ) { return localError; }
			doubleResult = this.StartCalcWeight; if( 0 != (localError = osData.ds( "Initialwt", ref doubleResult, new RslvOpenServerVarID( ContextId, ResultsComposition.StartCalcWeightUnit ) )) ) { return localError; }
			return 0;
		}

		/// <summary>
		///   Nested class accessor getter for clh::MoleFractionArray
		/// </summary>
		[PxManagedUtils.WrkBrowseableAttribute( false )]
		[Description( "Mole fractions" )]
		[Category( "Path to Surface calculation results" )]
		public double[] MoleFractionArray
		{
			get
			{
				// Zero or a negative count must not reach the array allocation below.
				int count = NumComponents; // Get the number of components as the size of output list
				if( count <= 0 ) {
					// Callers get a one-element array of zero rather than an empty array or null,
					// so a result of length one does not always mean one component.
					return new double[1]; // sometimes count is legitimately zero and c# built in null reference exception detection throws an exception in that situation unless we return a dummy list
				}
				// NumComponents is read again here and in the loop, so the array assumes it does
				// not change between reads.
				double[] tempArray = new double[NumComponents];
				for( int i = 0; i < NumComponents; ++i ) {
					tempArray[i] = this[i];
				}
				return tempArray;
			}
		}

		#region Custom Code

		/// <summary>
		/// Static and mutable; CreateUnits and DataServer both read it, so a change must happen
		/// before units are created.
		/// </summary>
		public static uint ResidualWeightUnit = 16172u;

		public static uint StartCalcWeightUnit = 16173u;
		#endregion
	};
}

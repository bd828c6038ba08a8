using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using PVTPData;
using PxManagedUtils;
using PxUnitsMgd;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using Beldevel.PPS.DataTypes;
using PVTPPlantForms;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
	/// <summary>Object wrapper for the SaltSolubilityMap resolve object</summary>
	/// <seealso cref="RslvOpenServerObj"/>	
	public partial class SaltMap : SaltTestsObj, IDisposable
	{
		/// <summary>The native salt map object</summary>
		private unsafe NativeFluidHandle* _pSaltCalculator;
		/// <summary>Calculator's native interface object</summary>
		private unsafe NativeSaltMap* _pMDInternal;
		/// <summary>ID number used when retrieving Salt Calculator data</summary>
		internal static int DS_ID = 3;


		#region Public methods and Constructors
		/// <summary>Constructor </summary>
		/// <param name="pSaltCalculator">Pointer to the native salt calculator</param>
		/// <seealso cref="SetNativePointer"/>
		public unsafe SaltMap(NativeFluidHandle* pSaltCalculator)
		{
			// The field is cleared to zero first, so it never holds garbage before
			// SetNativePointer assigns it.
			_pSaltCalculator = (NativeFluidHandle*)0;
			// The native interface comes from the process-wide CPVTExec instance, so every salt
			// map shares the same one.
			_pMDInternal = (NativeSaltMap*)((CPVTExec*)CPVTExec.GetInstance())->GetMDInternal();
			this.SetNativePointer(pSaltCalculator);
		}

		/// <summary>Sets the native salt calculator pointer used by this object</summary>
		/// <param name="pSaltCalculator">Pointer to the native salt calculator</param>
		/// <remarks>Minimal validation is performed on the parameter</remarks>
		public unsafe void SetNativePointer(NativeFluidHandle* pSaltCalculator)
		{
			// Null is accepted; any later call through this pointer then dereferences null.
			this._pSaltCalculator = pSaltCalculator;
		}
		#endregion

		#region Implementation of RslvOpenServerObj methods
		/// <summary>Callback function: for data or results for individual calculators.</summary>
		/// <param name="dsObj">The object owned by the caller that is used to specify 
		/// the data or results to be returned.</param>
		/// <returns>Non-zero on success, zero on failure.</returns>
		/// <remarks>Derived classes should override this method to set their proper
		/// data or results into the specified object.</remarks>
		/// <seealso cref="RslvOpenServerObj.DataServer"/>
		/// <seealso cref="RslvOpenServerData"/>
		public override int DataServer(RslvOpenServerData dsObj)
		{
			return 0;
		}

		/// <summary>Gets the specific label of the calculator that is returning data or 
		/// results for it.</summary>
		/// <returns>the specific label of the calculator that is returning data or 
		/// results for it.
		/// </returns>
		/// <remarks>For instance, the handler for the flowline calculator will
		/// return the label for that specific calculator.</remarks>
		public override string GetDataServerLabel()
		{
			return ResObj.GetString(PVTPData.Strings.DSLBL_SALT_CALC);
		}
		#endregion

		#region Public methods for Salt Calculator interface functionality
		
		/// <summary>Clears the salt calculator data and results</summary>
		/// <seealso cref="ClearInputs"/>	
		/// <seealso cref="ClearResults"/>		
		public void Clear()
		{
			// Inputs are cleared before results.
			ClearInputs();
			ClearResults();
		}

		/// <summary>Clears the salt calculator results</summary>
		/// <seealso cref="ClearInputs"/>		
		/// <seealso cref="Clear"/>		
		public unsafe void ClearResults()
		{
			// This goes straight through the native pointer, so it must be set first.
			this._pSaltCalculator->ClearResults();
		}


		/// <summary>Deletes a salt result line</summary>
		/// <param name="index">Zero-based result stage number.</param>		
		/// <seealso cref="InsertCalculationStage"/>		
		public unsafe void DeleteResult(int index)
		{			
			// The index is zero-based, while InsertCalculationStage takes a one-based index.
			this._pSaltCalculator->DeleteResult(index);
		}

		/// <summary>
		/// Creates a new input line at the specified location. This method is only applicable for 
		/// the salt calculator.
		/// </summary>
		/// <param name="index">One-based input line object.</param>
		/// <seealso cref="DeleteResult"/>
		public unsafe void InsertCalculationStage(int index)
		{
			// The index is one-based, unlike DeleteResult, which is zero-based.
			this._pSaltCalculator->InsertCalculationStage(index);
		}	

		#endregion

		#region Public Properties
		/// <summary>Normalized array of the salt map pressures</summary>
		[WrkBrowseableAttribute(false), CategoryAttribute("Salt Calculation Inputs"), 
		 DescriptionAttribute("Salt map pressures."), BrowsableAttribute(true),  
		 WrkUnitAttribute(BeldevelUnits.PRESSURE),]
		public List<double> PressuresArray
		{
			get
			{
				List<double> pressures = new List<double>();				
				// The bound is TestsCount, so zero or a negative count gives an empty list.
				for (int i=0; i < TestsCount && i < TestsCount; ++i)
					pressures.Add(Pressures[i]);

				return pressures;
			}
		}

		/// <summary>Normalized array of the salt map temperatures</summary>
		[WrkBrowseableAttribute(false), CategoryAttribute("Salt Calculation Inputs"), 
		 DescriptionAttribute("Salt map temperatures."), BrowsableAttribute(true),  
		 WrkUnitAttribute(BeldevelUnits.TEMPERATURE), ]
		public List<double> TemperaturesArray
		{
			get
			{
				List<double> temperatures = new List<double>();				
				for (int i=0; i < TestsCount && i < TestsCount; ++i)
					temperatures.Add(Temperatures[i]);

				return temperatures;
			}
		}

		/// <summary>Normalized salt dropout array </summary>
		[WrkBrowseableAttribute(true), CategoryAttribute("Salt Calculation Outputs"), 
		 DescriptionAttribute("Salt map salt dropout."), BrowsableAttribute(true)]
		public double[] SaltDropoutArray
		{
			get
			{
				// With no tests a single-element zero array is returned, never an empty one, so
				// callers always see at least one value.
				if (TestsCount <= 0)
					return new double[1];
				
				// Values are copied into a new array, so changing the result has no effect on the
				// calculator.
				double[] saltDropout = new double[TestsCount];
				for (int i=0; i < TestsCount; ++i)
					saltDropout[i] = SaltDropout[i];				

				return saltDropout;
			}
		}

		/// <summary>Normalized salt in solution array</summary>
		[WrkBrowseableAttribute(false), CategoryAttribute("Salt Calculation Outputs"), 
		 DescriptionAttribute("Salt map salt in solution."), BrowsableAttribute(true)]
		public double[] SaltInSolutionArray
		{
			get
			{
				if (TestsCount <= 0)
					return new double[1];

				double[] saltInSolution = new double[TestsCount];
				// Salt in solution is read through the object's indexer, not a named array.
				for (int i=0; i < TestsCount; ++i)
					saltInSolution[i] = this[i];				

				return saltInSolution;
			}
		}		
		#endregion
		#region IDisposable Members

		/// <summary>Closes the object and releases all resources being used by it</summary>
		/// <seealso cref="System.IDisposable.Dispose"/>
		public sealed override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		/// <summary>Closes the object and releases all resources being used by it</summary>
		/// <seealso cref="System.IDisposable.Dispose"/>		
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// Both branches call OnDispose, so cleanup is the same whether this runs from Dispose
			// or from the finalizer.
			if (disposing)
			{
				this.OnDispose();
			}
			else  // Running from destructor 
				OnDispose();
		}

		#endregion	// IDisposable Members
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using PVTPData;
using PxManagedUtils;
using PxUnitsMgd;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.PPS.DataTypes;
using PVTPPlantForms;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
	/// <summary>Object wrapper for the SaltSolubility resolve object</summary>
	/// <seealso cref="RslvOpenServerObj"/>	
	public partial class SaltSolubility : SaltTestsObj, IDisposable
	{
		/// <summary>The native salt calculator object</summary>
		private unsafe NativeFluidHandle* _pSaltCalculator;
		/// <summary>Calculator's native interface object</summary>
		private unsafe NativeSaltMap* _pMDInternal;
		/// <summary>ID number used when retrieving Salt Calculator data</summary>
		internal static int DS_ID = 2;		


		#region Public methods and Constructors
		/// <summary>Constructor </summary>
		/// <param name="pSaltCalculator">Pointer to the native salt calculator</param>
		/// <seealso cref="SetNativePointer"/>
		public unsafe SaltSolubility(NativeFluidHandle* pSaltCalculator)
		{
			// The field is cleared before the real pointer is assigned, so it never holds an unset
			// value.
			this._pSaltCalculator = (NativeFluidHandle*)0;
			// The native interface comes from the shared CPVTExec instance and is cast to
			// NativeSaltMap, the same type SaltMap uses.
			this._pMDInternal = (NativeSaltMap*)((CPVTExec*)CPVTExec.GetInstance())->GetMDInternal();
			this.SetNativePointer(pSaltCalculator);
		}

		/// <summary>Sets the native salt calculator pointer used by this object</summary>
		/// <param name="pSaltCalculator">Pointer to the native salt calculator.</param>
		/// <remarks>Minimal validation is performed on the parameter</remarks>
		public unsafe void SetNativePointer(NativeFluidHandle* pSaltCalculator)
		{
			// The pointer is not validated, and null is only caught on first use.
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
		/// <returns>The specific label of the calculator that is returning data or 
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
		public virtual void Clear()
		{
			// Clear calls the virtual ClearResults, so an override of ClearResults also takes
			// effect here.
			ClearInputs();
			ClearResults();
		}


		/// <summary>Clears the salt calculator results</summary>
		/// <seealso cref="ClearInputs"/>
		/// <seealso cref="Clear"/>		
		public virtual unsafe void ClearResults()
		{
			// This dereferences the stored pointer, so SetNativePointer must have been given a
			// valid calculator.
			this._pSaltCalculator->ClearResults();
		}


		/// <summary>Deletes a salt result line</summary>
		/// <param name="index">Zero-based result stage number.</param>		
		/// <seealso cref="InsertCalculationStage"/>		
		public virtual unsafe void DeleteResult(int index)
		{			
			// The index is zero-based; compare InsertCalculationStage, which is one-based.
			this._pSaltCalculator->DeleteResult(index);
		}


		/// <summary>
		/// Creates a new input line at the specified location. This method is only applicable for 
		/// the salt calculator.
		/// </summary>
		/// <param name="index">One-based input line object</param>
		/// <seealso cref="DeleteResult"/>
		public unsafe void InsertCalculationStage(int index)
		{
			// Unlike the other calculator methods, this one is not virtual, so subclasses cannot
			// override it.
			this._pSaltCalculator->InsertCalculationStage(index);
		}
		#endregion

		#region Public Properties
		/// <summary>Normalized array of the salt solubility pressures</summary>
		[WrkBrowseableAttribute(false), CategoryAttribute("Salt Calculation Inputs"), 
		 DescriptionAttribute("Salt solubility pressures."), BrowsableAttribute(true),  
		 WrkUnitAttribute(BeldevelUnits.PRESSURE)]
		public List<double> PressuresArray
		{
			get
			{
				List<double> pressures = new List<double>();
				// A count of zero or less gives an empty list, unlike the result arrays, which
				// return one element.
				for (int i=0; i < TestsCount && i < TestsCount; ++i)
					pressures.Add(Pressures[i]);

				return pressures;
			}
		}

		/// <summary>Normalized array of the salt solubility temperatures</summary>
		[WrkBrowseableAttribute(false), CategoryAttribute("Salt Calculation Inputs"), 
		 DescriptionAttribute("Salt solubility temperatures."), BrowsableAttribute(true),  
		 WrkUnitAttribute(BeldevelUnits.TEMPERATURE)]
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


		/// <summary>Normalized array of the salt concentration results in PPM</summary>
		[WrkBrowseableAttribute(false), CategoryAttribute("Salt Calculation Results"), 
		 DescriptionAttribute("Salt solubility results: Salt concentration (ppm)."), 
		 BrowsableAttribute(true) ]
		public double[] SaltConcentrationPPMArray
		{
			get
			{
				// An empty calculator gives a one-element array of zero so that grid editors
				// always have a cell to show.
				if (TestsCount <= 0)
					return new double[1];				

				double[] saltConcentration = new double[TestsCount];
				for (int i=0; i < TestsCount; ++i)
					saltConcentration[i] = SaltConcentrationPPM[i];				

				return saltConcentration;
			}
		}
		/// <summary>Normalized array of the salt concentration results in g/litre</summary>
		[WrkBrowseableAttribute(false), CategoryAttribute("Salt Calculation Results"), 
		 DescriptionAttribute("Salt concentration (g/l)."), BrowsableAttribute(true) ]
		public double[] SaltConcentrationGramPerLitreArray
		{
			get
			{
				// This uses the same placeholder rule as the ppm array, one zero when there are no
				// tests.
				if (TestsCount <= 0)
					return new double[1];				

				double[] saltConcentration = new double[TestsCount];
				for (int i=0; i < TestsCount; ++i)
					saltConcentration[i] = SaltConcentrationGramPerLitre[i];				

				return saltConcentration;
			}
		}

		/// <summary>Normalized array of the salt mass % results</summary>
		[WrkBrowseableAttribute(false), CategoryAttribute("Salt Calculation Results"), 
		 DescriptionAttribute("Salt solubility results: Salt phase mass percent."), 
		 BrowsableAttribute(true) ]
		public double[] SaltMassPercentArray
		{
			get
			{
				// With no tests a single zero element is returned.
				if (TestsCount <= 0)
					return new double[1];

				double[] saltMassPercent = new double[TestsCount];
				for (int i=0; i < TestsCount; ++i)
					saltMassPercent[i] = SaltMassPercent[i];				

				return saltMassPercent;
			}
		}		

		/// <summary>Normalized array of the salt mole % results</summary>
		[WrkBrowseableAttribute(false), CategoryAttribute("Salt Calculation Results"), 
		 DescriptionAttribute("Salt solubility results: Salt phase mole percent."), 
		 BrowsableAttribute(true) ]
		public double[] SaltMolePercentArray
		{
			get
			{
				if (TestsCount <= 0)
					return new double[1];

				double[] saltMolePercent = new double[TestsCount];
				// Mole percent is read through the indexer, not a named mole-percent array.
				for (int i=0; i < TestsCount; ++i)
					saltMolePercent[i] = this[i];				

				return saltMolePercent;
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
			// OnDispose runs on both paths, so it must be safe to call from the finalizer thread.
			if (disposing)
			{
				OnDispose();
			}
			else  // Running from destructor 
				OnDispose();
		}
		#endregion		
	}
}

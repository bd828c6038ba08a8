namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Reflection;
	using System.Text;
	using Beldevel.BRIDEVIK.ResolveObj;
	using PxUnitsMgd;
	using System.Runtime.InteropServices;
using System.ComponentModel;
using PxManagedUtils;
using System.Runtime.ConstrainedExecution;
	
	/// <summary>
	///  Class WaxAmount contains routines to store and retrieve wax amount compositional data.
	///  WaxAmountResult objects store the compositional data at each temperature and pressure condition. <br/>
	/// </summary>
	/// <seealso cref="RslvOpenServerObj"/>
	/// <seealso cref="WaxAmountResult"/>
	public class WaxAmount : Beldevel.BRIDEVIK.ResolveObj.RslvOpenServerObj, IDisposable
	{
		
		/// <summary>
		///  Pointer to the native calculator  <br/>
		/// </summary>
		
		private unsafe NativeWaxCalculator* m_pCalc;
		
		/// <summary>
		///  Phase pressures in PSIA  <br/>
		/// </summary>
		
		protected global::System.Collections.Generic.List<double> pressures;
		
		
		/// <summary>
		///  Temperatures in Fahrenheit  <br/>
		/// </summary>
		
		protected global::System.Collections.Generic.List<double> temperatures;
		
		
		/// <summary>
		///  Array of Results <br/>
		/// </summary>
		protected global::System.Collections.Generic.List<WaxAmountResult> results;
		
		/// <summary>
		/// Raising this number changes the version written on save and the highest version accepted
		/// on load.
		/// </summary>
		internal static int m_WaxAmountFileVersion = 1;
		
		/// <summary>
		///  Constructor for a WaxAmount class. <br/>
		///  <br/>
		///  @param pCalculator Pointer to the calculator
		/// </summary>
		public unsafe WaxAmount(NativeWaxCalculator* pCalculator)
		{
			/// Save pointer to the calculator
			m_pCalc = pCalculator;
			
			pressures = new global::System.Collections.Generic.List<double>();
			
			temperatures = new global::System.Collections.Generic.List<double>();
			
			results = new global::System.Collections.Generic.List<WaxAmountResult>();
		}
		
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Both paths release the same managed data, including disposing the stored results.
			if (disposing)
			{
				this.Destroy();
			}
			else
			{
				ReleaseData();
			}
		}
		
		/// <summary>
		///  Releases the stored data. <br/>
		/// </summary>
		private void Destroy()
		{
			ReleaseData();
		}
		
		/// <summary>
		///  Clears the input lists and disposes the results. <br/>
		/// </summary>
		private void ReleaseData()
		{
			this.pressures.Clear();
			global::System.IDisposable pressuresDisposable = (object)this.pressures as global::System.IDisposable;
			if (pressuresDisposable != null)
			{
				pressuresDisposable.Dispose();
			}
			this.temperatures.Clear();
			global::System.IDisposable temperaturesDisposable = (object)this.temperatures as global::System.IDisposable;
			if (temperaturesDisposable != null)
			{
				temperaturesDisposable.Dispose();
			}
			// Each result is disposed before the list is cleared, since the list is the only
			// reference this object keeps to them.
			foreach (WaxAmountResult result in this.results)
			{
				global::System.IDisposable resultDisposable = (object)result as global::System.IDisposable;
				if (resultDisposable != null)
				{
					resultDisposable.Dispose();
				}
			}
			this.results.Clear();
			global::System.IDisposable resultsDisposable = (object)this.results as global::System.IDisposable;
			if (resultsDisposable != null)
			{
				resultsDisposable.Dispose();
			}
		}
		public override int DataServer(Beldevel.BRIDEVIK.ResolveObj.RslvOpenServerData dsObj)
		{
			return 0;
		}
		public override string GetDataServerLabel()
		{
			return global::StringTable.GetString(25198);
		}
		
		/// <summary>
		///  Copies WaxAmount data to another WaxAmount object. <br/>
		///  <br/>
		///  @param target Wax amount structure
		/// </summary>
		public virtual void CopyDataTo(Beldevel.BRIDEVIK.ResolveObj.PVTP.WaxAmount target)
		{
			// Values are appended to whatever lists the target already holds; nothing in the
			// target is cleared here.
			foreach (double pressure in this.pressures)
			{
				target.pressures.Add(pressure);
			}
			foreach (double temperature in this.temperatures)
			{
				target.temperatures.Add(temperature);
			}
			foreach (WaxAmountResult result in this.results)
			{
				// Each result is copied into a new object, so source and target never share a
				// WaxAmountResult.
				WaxAmountResult copy = new WaxAmountResult();
				result.CopyTo(copy);
				target.results.Add(copy);
			}
		}
		public int GetFileStream(global::PxManagedUtils.WrkByteStreamer byteStr)
		{
			// Layout is: version, then pressures and temperatures each as an int32 count followed
			// by doubles, then the result count. Each result is written as an int32 phase count
			// and four doubles in this fixed field order. SetFileStream reads the same chunks back
			// in the same order, so any change must be mirrored there and FileVersion raised.
			byteStr.Write(global::System.BitConverter.GetBytes(WaxAmount.m_WaxAmountFileVersion));
			byteStr.Write(global::System.BitConverter.GetBytes(pressures.Count));
			for (int i = 0; i < pressures.Count; i = i + 1)
			{
				byteStr.Write(global::System.BitConverter.GetBytes(pressures[i]));
			}
			byteStr.Write(global::System.BitConverter.GetBytes(temperatures.Count));
			for (int i = 0; i < temperatures.Count; i = i + 1)
			{
				byteStr.Write(global::System.BitConverter.GetBytes(temperatures[i]));
			}
			byteStr.Write(global::System.BitConverter.GetBytes(results.Count));
			for (int i = 0; i < results.Count; i = i + 1)
			{
				byteStr.Write(global::System.BitConverter.GetBytes(results[i].NumberOfPhases));
				byteStr.Write(global::System.BitConverter.GetBytes(results[i].SolidsMolePercent));
				byteStr.Write(global::System.BitConverter.GetBytes(results[i].SolidsWeightPercent));
				byteStr.Write(global::System.BitConverter.GetBytes(results[i].GasMolePercent));
				byteStr.Write(global::System.BitConverter.GetBytes(results[i].LiquidMolePercent));
			}
			return 0;
		}
		public int SetFileStream(global::PxManagedUtils.WrkByteStreamer byteStr)
		{
			// A newer version throws. A version below 1 leaves the current data untouched and
			// returns 0.
			int version = global::System.BitConverter.ToInt32(byteStr.Read(), 0);
			if (version > WaxAmount.m_WaxAmountFileVersion)
			{
				throw new global::System.Exception(global::StringTable.GetString(20743));
			}
			else
			{
				if (version >= 1)
				{
					// Existing inputs and results are cleared only after the version is accepted.
					this.Clear();
					int pressureCount = global::System.BitConverter.ToInt32(byteStr.Read(), 0);
					if (pressureCount > 0)
					{
						for (int remaining = pressureCount; remaining > 0; remaining = remaining - 1)
						{
							this.pressures.Add(global::System.BitConverter.ToDouble(byteStr.Read(), 0));
						}
					}
					int temperatureCount = global::System.BitConverter.ToInt32(byteStr.Read(), 0);
					if (temperatureCount > 0)
					{
						for (int remaining = temperatureCount; remaining > 0; remaining = remaining - 1)
						{
							this.temperatures.Add(global::System.BitConverter.ToDouble(byteStr.Read(), 0));
						}
					}
					// A zero or negative result count reads no result records.
					int resultCount = global::System.BitConverter.ToInt32(byteStr.Read(), 0);
					if (resultCount > 0)
					{
						for (int remaining = resultCount; remaining > 0; remaining = remaining - 1)
						{
							WaxAmountResult result = new WaxAmountResult();
							// Field order must match GetFileStream: phases, solids mole, solids
							// weight, gas mole, liquid mole.
							result.NumberOfPhases = global::System.BitConverter.ToInt32(byteStr.Read(), 0);
							result.SolidsMolePercent = global::System.BitConverter.ToDouble(byteStr.Read(), 0);
							result.SolidsWeightPercent = global::System.BitConverter.ToDouble(byteStr.Read(), 0);
							result.GasMolePercent = global::System.BitConverter.ToDouble(byteStr.Read(), 0);
							result.LiquidMolePercent = global::System.BitConverter.ToDouble(byteStr.Read(), 0);
							this.results.Add(result);
						}
					}
				}
			}
			return 0;
		}
		
		/// <summary>
		///  Clears both inputs and results. <br/>
		///  <br/>
		/// </summary>
		public virtual void Clear()
		{
			this.ClearInputs();
			this.ClearResults();
		}
		
		/// <summary>
		///  Clears input vectors <br/>
		/// </summary>
		public virtual void ClearInputs()
		{
			// Pressures and temperatures are both inputs and are cleared together, keeping their
			// lengths equal.
			pressures.Clear();
			temperatures.Clear();
		}
		
		/// <summary>
		///  Clears results vectors <br/>
		/// </summary>
		public virtual void ClearResults()
		{
			// Only the list is emptied here; the result objects are not disposed, unlike in
			// ReleaseData.
			results.Clear();
		}
		
		/// <summary>
		///  Add a WaxAmountResult object containing the wax formation result at one condition. <br/>
		///  <br/>
		///  @param result WaxAmount data
		/// </summary>
		public virtual void AddResult(WaxAmountResult result)
		{
			results.Add(result);
		}

		/// <summary>
		///  Number of tests <br/>
		/// </summary>
		[Description("Number of wax amount tests.")]
		[Category("Wax Calculation Inputs")]
		public int TestsCount
		{
			get
			{
				// The test count is the longer of the two input lists, so it does not depend on
				// the results count.
				return (temperatures.Count >= pressures.Count ? temperatures.Count : pressures.Count);
			}
		}
		
		/// <summary>
		///  Pressures Array - Converter for CLR <br/>
		/// </summary>
		[Category("Wax Calculation Inputs")]
		[WrkUnit(16035)]
		[Description("Wax amount test pressures.")]
		[WrkBrowseable(false)]
		[Browsable(false)]
		public global::System.Collections.Generic.List<double> PressuresArray
		{
			get
			{
				// Returns the live list, so edits made through it change this object directly. The
				// setter replaces the reference, and every other member then uses the new list.
				return pressures;
			}
				
			set
			{
				pressures = value;
			}
		}
		
		/// <summary>
		///  Pressure Property - Converter for CLR <br/>
		/// </summary>
		/// <param name="index"> Index </param>
		[global::System.Runtime.CompilerServices.SpecialName]
		public double get_Pressures(int index)
		{
			// The index is checked against TestsCount, not pressures.Count, so pressures must be
			// at least as long as temperatures for indexes below TestsCount. Indexes at or past
			// TestsCount return RslvConstants.LdNA.
			return (index < this.TestsCount ? pressures[index] : RslvConstants.LdNA);
		}
		
		/// <summary>
		///  Pressure Property - Converter for CLR <br/>
		/// </summary>
		/// <param name="index"> Index </param>
		/// <param name="value"> Value </param>
		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_Pressures(int index, double value)
		{
			// Indexes of 1000 and above are ignored without an error.
			if (index < 1000)
			{
				// For example, index 4 needs 5 entries. When that exceeds TestsCount, both lists
				// go through TrimList with 5, keeping pressures and temperatures in step before
				// the write.
				int count = index + 1;
				if (count > this.TestsCount)
				{
					Module1.TrimList(pressures, count);
					Module1.TrimList(temperatures, count);
				}
				pressures[index] = value;
			}
		}
		
		/// <summary>
		///  Temperatures Array - Converter for CLR <br/>
		/// </summary>
		[WrkBrowseable(false)]
		[Category("Wax Calculation Inputs")]
		[Browsable(false)]
		[Description("Wax amount test temperatures.")]
		[WrkUnit(16033)]
		public global::System.Collections.Generic.List<double> TemperaturesArray
		{
			get
			{
				return temperatures;
			}
				
			set
			{
				temperatures = value;
			}
		}
		
		/// <summary>
		///  Temperature Property - Converter for CLR <br/>
		/// </summary>
		/// <param name="index"> Test index </param>
		[System.Runtime.CompilerServices.SpecialName]
		public double get_Temperatures(int index)
		{
			// Both lists share the TestsCount bound, so temperatures must reach that length for
			// this read to succeed.
			Module1.CheckRange(index, 0, TestsCount);
			return temperatures[index];
		}
		
		/// <summary>
		///  Temperature Property - Converter for CLR
		///  <br/>
		///  @param index Test index
		///  <br/>
		///  @param value New test temperature value
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public void set_Temperatures(int index, double value)
		{
			if (index < 1000)
			{
				int count = index + 1;
				if (count > this.TestsCount)
				{
					// The same in-step handling as set_Pressures, so both input lists stay
					// indexable up to the new test count.
					Module1.TrimList(temperatures, count);
					Module1.TrimList(pressures, count);
				}
				temperatures[index] = value;
			}
		}
		
		/// <summary>
		///  The number of phases present for each test - Converter for CLR <br/>
		///  <br/>
		///  @return Number of phases array.
		/// </summary>
		[WrkBrowseable(false)]
		[Description("Wax amount results: Solid phase mole percentage")]
		[Category("Wax results data")]
		[Browsable(false)]
		public global::System.Collections.ObjectModel.ReadOnlyCollection<int> NumberOfPhasesArray
		{
			get
			{
				// Builds a new list on each call, so later changes to the results do not appear in
				// a collection that was already returned.
				global::System.Collections.Generic.List<int> values = new global::System.Collections.Generic.List<int>();
				foreach (WaxAmountResult result in this.results)
				{
					values.Add(result.NumberOfPhases);
				}
				return values.AsReadOnly();
			}
		}
		
		/// <summary>
		///  The number of phases present for a particular test - Converter for CLR <br/>
		///  <br/>
		///  @param index Test index
		///  <br/>
		///  @return Number of phases, or -1 when the index is out of range.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public int get_NumberOfPhases(int index)
		{
			// Returns -1 at or past TestsCount. Below it, results must hold one entry per test for
			// the lookup to succeed.
			return (index >= this.TestsCount ? -1 : results[index].NumberOfPhases);
		}
		
		/// <summary>
		///  Array of solid phase mole percent results. <br/>
		///  <br/>
		///  @return Solid phase mole percent
		/// </summary>
		[Browsable(false)]
		[Category("Wax results data")]
		[WrkBrowseable(false)]
		[Description("Wax amount results: Solid phase mole percent")]
		public global::System.Collections.ObjectModel.ReadOnlyCollection<double> SolidsMolePercentArray
		{
			get
			{
				global::System.Collections.Generic.List<double> values = new global::System.Collections.Generic.List<double>();
				foreach (WaxAmountResult result in this.results)
				{
					values.Add(result.SolidsMolePercent);
				}
				return values.AsReadOnly();
			}
		}
		
		/// <summary>
		///  The solid phase mole percent for a particular test - Converter for CLR <br/>
		///  <br/>
		///  @param index Test index
		///  <br/>
		///  @return Solid phase mole percent of the test.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public double get_SolidsMolePercent(int index)
		{
			// Results are indexed by test, so the results list must be as long as TestsCount for
			// every in-range index.
			Module1.CheckRange(index, 0, TestsCount);
			return results[index].SolidsMolePercent;
		}
		
		/// <summary>
		///  The solid phase weight percent for each test - Converter for CLR <br/>
		///  <br/>
		///  @return Solid phase weight percent array.
		/// </summary>
		[WrkBrowseable(false)]
		[Browsable(false)]
		[Category("Wax results data")]
		[Description("Wax amount results: Solid phase weight percent")]
		public global::System.Collections.ObjectModel.ReadOnlyCollection<double> SolidsWeightPercentArray
		{
			get
			{
				global::System.Collections.Generic.List<double> values = new global::System.Collections.Generic.List<double>();
				foreach (WaxAmountResult result in this.results)
				{
					values.Add(result.SolidsWeightPercent);
				}
				return values.AsReadOnly();
			}
		}
		
		/// <summary>
		///  The solid phase weight percent for a particular test - Converter for CLR <br/>
		///  <br/>
		///  @param index Test index
		///  <br/>
		///  @return Solid phase weight percent of the test.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public double get_SolidsWeightPercent(int index)
		{
			Module1.CheckRange(index, 0, TestsCount);
			return results[index].SolidsWeightPercent;
		}
		
		/// <summary>
		///  Array of gas phase mole percent results. <br/>
		///  <br/>
		///  @return Gas phase mole percent
		/// </summary>
		[WrkBrowseable(false)]
		[Category("Wax results data")]
		[Description("Wax amount results: Gas phase mole percent")]
		[Browsable(false)]
		public global::System.Collections.ObjectModel.ReadOnlyCollection<double> GasMolePercentArray
		{
			get
			{
				global::System.Collections.Generic.List<double> values = new global::System.Collections.Generic.List<double>();
				foreach (WaxAmountResult result in this.results)
				{
					values.Add(result.GasMolePercent);
				}
				return values.AsReadOnly();
			}
		}
		
		/// <summary>
		///  The gas phase mole percent for a particular test - Converter for CLR <br/>
		///  <br/>
		///  @param index Test index
		///  <br/>
		///  @return Gas phase mole percent of the test.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public double get_GasMolePercent(int index)
		{
			Module1.CheckRange(index, 0, TestsCount);
			return results[index].GasMolePercent;
		}
		
		/// <summary>
		///  Array of Liquid phase mole percent results from wax amount calculator.
		///  One result is supplied per test. <br/>
		///  <br/>
		///  @return Liquid phase mole percent array.
		/// </summary>
		[Description("Wax amount results: Liquid phase mole percent")]
		[Category("Wax results data")]
		[WrkBrowseable(false)]
		[Browsable(false)]
		public global::System.Collections.ObjectModel.ReadOnlyCollection<double> LiquidMolePercentArray
		{
			get
			{
				global::System.Collections.Generic.List<double> values = new global::System.Collections.Generic.List<double>();
				foreach (WaxAmountResult result in this.results)
				{
					values.Add(result.LiquidMolePercent);
				}
				return values.AsReadOnly();
			}
		}
		
		/// <summary>
		///  The liquid phase mole percent for a particular test - Converter for CLR <br/>
		///  <br/>
		///  @param index Test index
		///  <br/>
		///  @return Liquid phase mole percent of the test.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName(@"LiquidMolePercent")]
		[PVTPDataTypeAttribute(PVTPDataType.PVTPReadOnly, false)]
		[Description("Wax amount results: Liquid phase mole percent")]
		[Category("Wax results data")]
		public double this[int index]
		{
			get
			{
				// The same per-test rule applies: one result for each test counted by TestsCount.
				Module1.CheckRange(index, 0, TestsCount);
				return results[index].LiquidMolePercent;
			}
		}
		
		/// <summary>
		///  Releases the stored data. <br/>
		/// </summary>
		public sealed override void Dispose()
		{
			Dispose(true);
			// The data has already been released, so finalization is not needed.
			global::System.GC.SuppressFinalize(this);
		}
	}
}
/// <summary>
/// Lets a property grid expand a WaxAppearanceTest into its own properties instead of showing it as
/// a single value.
/// </summary>
internal class WaxAppearanceTestConverter : System.ComponentModel.ExpandableObjectConverter
{
	
	/// <summary>
	///  @param context 
	///  <br/>
	///  @param destinationType The type to convert the value to.
	///  <br/>
	///  @return true_or_false
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
	{
		if (destinationType == typeof(Beldevel.BRIDEVIK.ResolveObj.PVTP.WaxAppearanceTest))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	}
	
	/// <summary>
	///  @param context 
	///  <br/>
	///  @param culture 
	///  <br/>
	///  @param value The value to convert.
	///  <br/>
	///  @param destinationType The type to convert the value to.
	///  <br/>
	///  @return converted value
	/// </summary>
	public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, global::System.Globalization.CultureInfo culture, object value, System.Type destinationType)
	{
		// A value that is not a WaxAppearanceTest makes this cast throw InvalidCastException
		// before any destination check runs.
		Beldevel.BRIDEVIK.ResolveObj.PVTP.WaxAppearanceTest test = (Beldevel.BRIDEVIK.ResolveObj.PVTP.WaxAppearanceTest)value;
		if (destinationType == typeof(global::System.String))
		{
			if (test != null)
			{
				// An empty string leaves the collapsed grid row blank while the node can still be
				// expanded; a null value falls through to the base converter.
				return "";
			}
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}
/// <summary>
/// Lets a property grid expand a WaxAmount into its own properties instead of showing it as a
/// single value.
/// </summary>
internal class WaxAmountConverter : System.ComponentModel.ExpandableObjectConverter
{
	
	/// <summary>
	///  @param context 
	///  <br/>
	///  @param destinationType The type to convert the value to.
	///  <br/>
	///  @return true_or_false
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
	{
		if (destinationType == typeof(Beldevel.BRIDEVIK.ResolveObj.PVTP.WaxAmount))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	}
	
	/// <summary>
	///  @param context 
	///  <br/>
	///  @param culture 
	///  <br/>
	///  @param value The value to convert.
	///  <br/>
	///  @param destinationType The type to convert the value to.
	///  <br/>
	///  @return converted value
	/// </summary>
	public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, global::System.Globalization.CultureInfo culture, object value, System.Type destinationType)
	{
		// A value that is not a WaxAmount makes this cast throw InvalidCastException before any
		// destination check runs.
		Beldevel.BRIDEVIK.ResolveObj.PVTP.WaxAmount amount = (Beldevel.BRIDEVIK.ResolveObj.PVTP.WaxAmount)value;
		if (destinationType == typeof(global::System.String))
		{
			if (amount != null)
			{
				// An empty string leaves the collapsed grid row blank while the node can still be
				// expanded; a null value falls through to the base converter.
				return "";
			}
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}

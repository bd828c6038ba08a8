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
	///  Class WaxAppearanceTest contains routines to store and retrieve wax appearance test data for
	///  wax formation calculations in a phase envelope. <br/>
	/// </summary>
	/// <seealso cref="RslvOpenServerObj"/>
	public class WaxAppearanceTest : Beldevel.BRIDEVIK.ResolveObj.RslvOpenServerObj, IDisposable
	{
		
		/// <summary>
		///  Pointer to the native calculator  <br/>
		/// </summary>
		
		private unsafe NativeWaxCalculator* m_pCalc;
		
		/// <summary>
		///  phase pressures in PSIA  <br/>
		/// </summary>
		
		protected global::System.Collections.Generic.List<double> pressures;
		
		
		/// <summary>
		///  wax appearance temperatures in Fahrenheit  <br/>
		/// </summary>
		
		protected global::System.Collections.Generic.List<double> temperatures;

		/// <summary>
		///  Binary file version  <br/>
		/// </summary>
		internal static int FileVersion = 1;
		
		/// <summary>
		///  Constructor for a WaxAppearanceTest class. <br/>
		///  <br/>
		///  @param pCalculator Pointer to the calculator
		/// </summary>
		public unsafe WaxAppearanceTest(NativeWaxCalculator* pCalculator)
		{
			/// Save pointer to the calculator
			m_pCalc = pCalculator;
			
			pressures = new global::System.Collections.Generic.List<double>();
			
			temperatures = new global::System.Collections.Generic.List<double>();
		}
		
		/// <summary>
		/// Both paths release the same managed lists.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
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
		///  Clears the pressure and temperature lists. <br/>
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
		}
		
		/// <summary>
		///  Data server entry point; this object has nothing to process. <br/>
		///  <br/>
		///  @param dsObj Data server object
		/// </summary>
		public override int DataServer(Beldevel.BRIDEVIK.ResolveObj.RslvOpenServerData dsObj)
		{
			return 0;
		}
		
		/// <summary>
		///  Gets a Caption string which gives the Name of this type of
		///  OpenServer Object <br/>
		///  <br/>
		///  @return Label of the object type
		/// </summary>
		public override string GetDataServerLabel()
		{
			return global::StringTable.GetString(25111);
		}
		
		/// <summary>
		///  Copies WaxAppearanceTest data to WaxAppearanceTest object. <br/>
		///  <br/>
		///  @param target Wax Appearance Test structure
		/// </summary>
		public virtual void CopyDataTo(Beldevel.BRIDEVIK.ResolveObj.PVTP.WaxAppearanceTest target)
		{
			// The target is emptied first, so it ends up holding exactly this object's pressures
			// and temperatures.
			target.Clear();
			foreach (double pressure in this.pressures)
			{
				target.pressures.Add(pressure);
			}
			foreach (double temperature in this.temperatures)
			{
				target.temperatures.Add(temperature);
			}
		}
		
		/// <summary>
		///  Writes WaxAppearanceTest data. <br/>
		///  <br/>
		///  @param str Handle to the wrk byte streamer.
		///  <br/>
		///  @return error code.
		/// </summary>
		public int GetFileStream(global::PxManagedUtils.WrkByteStreamer str)
		{
			// Layout is: version int32, pressure count int32, one double per pressure, temperature
			// count int32, one double per temperature. Each value is its own Write, and
			// SetFileStream reads the same chunks back in this exact order, so both methods must
			// change together. For example, 2 pressures and 1 temperature give 6 chunks after the
			// version.
			str.Write(global::System.BitConverter.GetBytes(WaxAppearanceTest.FileVersion));
			str.Write(global::System.BitConverter.GetBytes(this.pressures.Count));
			// TestsCount equals pressures.Count here, so the loop writes exactly the count written
			// just above.
			for (int i = 0; i < this.TestsCount; i = i + 1)
			{
				str.Write(global::System.BitConverter.GetBytes(this.get_Pressures(i)));
			}
			str.Write(global::System.BitConverter.GetBytes(this.temperatures.Count));
			for (int i = 0; i < this.temperatures.Count; i = i + 1)
			{
				str.Write(global::System.BitConverter.GetBytes(this.temperatures[i]));
			}
			return 0;
		}
		
		/// <summary>
		///  Reads WaxAppearanceTest data. <br/>
		///  <br/>
		///  @param str Handle to the wrk byte streamer.
		///  <br/>
		///  @return error code.
		/// </summary>
		public int SetFileStream(global::PxManagedUtils.WrkByteStreamer str)
		{
			// A newer version than this build knows throws. A version below 1 leaves the current
			// data untouched and still returns 0.
			int version = global::System.BitConverter.ToInt32(str.Read(), 0);
			if (version > WaxAppearanceTest.FileVersion)
			{
				throw new global::System.Exception(global::StringTable.GetString(20743));
			}
			else
			{
				if (version >= 1)
				{
					// Existing data is cleared only after the version is accepted, so a rejected
					// stream keeps what was loaded before.
					this.Clear();
					int pressureCount = global::System.BitConverter.ToInt32(str.Read(), 0);
					// A zero or negative count reads no values. The next chunk is then taken as
					// the following count.
					if (pressureCount > 0)
					{
						for (int remaining = pressureCount; remaining > 0; remaining = remaining - 1)
						{
							this.pressures.Add(global::System.BitConverter.ToDouble(str.Read(), 0));
						}
					}
					int temperatureCount = global::System.BitConverter.ToInt32(str.Read(), 0);
					if (temperatureCount > 0)
					{
						for (int remaining = temperatureCount; remaining > 0; remaining = remaining - 1)
						{
							this.temperatures.Add(global::System.BitConverter.ToDouble(str.Read(), 0));
						}
					}
				}
			}
			return 0;
		}
		
		/// <summary>
		///  Clears both inputs and results <br/>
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
			// Pressures are the inputs for this test; temperatures count as results and are
			// cleared separately.
			pressures.Clear();
		}
		
		/// <summary>
		///  Clears results vectors <br/>
		/// </summary>
		public virtual void ClearResults()
		{
			temperatures.Clear();
		}
		
		/// <summary>
		///  Adds a wax appearance test result. <br/>
		///  <br/>
		///  @param value Result of a wax appearance test.
		/// </summary>
		public virtual void AddResult(double value)
		{
			temperatures.Add(value);
		}

		/// <summary>
		///  Number of wax tests <br/>
		/// </summary>
		[Category("Wax Calculation Inputs")]
		[Description("Number of Wax Appearance Temperature tests.")]
		public int TestsCount
		{
			get
			{
				return pressures.Count;
			}
		}
		
		/// <summary>
		///  Pressures Array - Converter for CLR <br/>
		/// </summary>
		[WrkUnit(16035)]
		[WrkBrowseable(false)]
		[Browsable(true)]
		[Category("Wax Calculation Inputs")]
		[Description("Wax appearance test pressures.")]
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
		[System.Runtime.CompilerServices.SpecialName]
		public double get_Pressures(int index)
		{
			// Any index outside the list returns Module1.RUNDEFINED instead of throwing.
			return (index < 0 ? Module1.RUNDEFINED : (index >= this.pressures.Count ? Module1.RUNDEFINED : this.pressures[index]));
		}
		
		/// <summary>
		///  Pressure Property - Converter for CLR <br/>
		/// </summary>
		/// <param name="index"> Index </param>
		/// <param name="value"> Value </param>
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Pressures(int index, double value)
		{
			// The unsigned cast turns negative indexes into large values, so one test silently
			// ignores both negative indexes and those above 999.
			if ((uint)index <= 999u)
			{
				if (index < pressures.Count)
				{
					pressures[index] = value;
				}
				else
				{
					// An index equal to Count appends. An index past Count makes List.Insert throw
					// ArgumentOutOfRangeException.
					pressures.Insert(index, value);
				}
			}
		}
		
		/// <summary>
		///  Array of experimental Wax appearance temperatures in Fahrenheit - Converter for CLR <br/>
		///  <br/>
		///  @return Wax appearance temperature array.
		/// </summary>
		[Category("Wax results data")]
		[WrkBrowseable(false)]
		[Browsable(false)]
		[Description("Wax appearance temperature results")]
		[WrkUnit(16033)]
		public global::System.Collections.ObjectModel.ReadOnlyCollection<double> AppearanceTemperatureArray
		{
			get
			{
				// Returns a snapshot copy, so callers cannot change the stored temperatures
				// through it.
				global::System.Collections.Generic.List<double> values = new global::System.Collections.Generic.List<double>();
				foreach (double temperature in this.temperatures)
				{
					values.Add(temperature);
				}
				return values.AsReadOnly();
			}
		}
		
		/// <summary>
		///  One wax appearance test temperature - Converter for CLR <br/>
		///  <br/>
		///  @param index Test index
		///  <br/>
		///  @return One wax appearance test temperature
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName(@"AppearanceTemperature")]
		[PVTPDataTypeAttribute(PVTPDataType.PVTPReadOnly, false)]
		[Category("Wax results data")]
		[Description("Wax appearance temperatures")]
		[WrkUnit(16033)]
		public double this[int index]
		{
			get
			{
				// The range is checked against the pressure count, but the value comes from
				// temperatures. Temperatures must therefore hold at least as many entries as
				// pressures.
				Module1.CheckRange(index, 0, TestsCount);
				return temperatures[index];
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

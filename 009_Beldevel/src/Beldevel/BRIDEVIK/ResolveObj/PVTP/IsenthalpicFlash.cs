/*
 * Wraps an isenthalpic flash as a plant object with one input port that takes a flash composition,
 * a list of stage pressures and a list of per-stage results. `Execute` (during a timestep, when
 * enabled) and the static `Calculate` both hand work to `DoCalculate`. `Execute` passes the
 * connected composition and false; `Calculate` passes the caller's composition and true.
 * `ValidateData` only reports missing inputs and never blocks. Both dispose paths release native
 * data before base disposal runs.
 */
using PVTPResolveObjects;
using PxManagedUtils;
using PxManagedUtils.WrkInterfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
	[WrkType("IsenthalpicFlash", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
	public partial class IsenthalpicFlash : PVTPCalcObj, IWrkAutoCopy
	{
		private static int NameId = 6;
		private unsafe LngPlantHandle* m_pFlashPort;
		protected unsafe dpa* m_pFlashCalculator;
		/// <summary>
		/// Exposed read-only through `StageResults`, and cleared whenever `StageCount` is set.
		/// </summary>
		protected List<IsenthalpicFlashStageResults> stageResults;
		protected bool m_execute;
		protected bool m_silent;
		/// <summary>
		/// Backing list for `StagePressures`; `StageCount` reads its count, so it must be non-null
		/// before either property is used.
		/// </summary>
		private List<double> stagePressures;

		protected override void SetPorts()
		{
			// Added before `base.SetPorts`, so if `Ports` starts empty this port sits at index 0,
			// which is where `GetConnectedComposition` reads.
			Ports.Add(new ResolveObjPort(StringTable.aior(20660), typeof(PxFlashCom), 0, 1));
			base.SetPorts();
		}

		private void DisposeManaged()
		{
			ReleaseNativeData();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches release native data, and each `finally` makes sure `base.Dispose`
			// still runs if that release throws; the disposing branch reaches the release through
			// `DisposeManaged`.
			if (disposing)
			{
				try
				{
					DisposeManaged();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				try
				{
					ReleaseNativeData();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}

		public PxFlashCom GetConnectedComposition()
		{
			// With no incoming connection the result is null, which `Execute` passes straight on;
			// otherwise the first connection's output object is cast, and the cast throws if that
			// object is not a `PxFlashCom`.
			if (Ports[0].incoming.Count == 0)
			{
				return null;
			}
			return (PxFlashCom)Ports[0].incoming[0].outObj;
		}

		public override int CreateUnitControls(PxUnits units)
		{
			string flashText = StringTable.aior(18705);
			// Unit id 16019 is the one that `StagePressures` declares through `WrkUnit`. Every
			// variable here is registered with NA for both limits.
			units.CreateNewVar(16019u, 5, flashText, flashText, 16001u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
			string resistanceText = StringTable.aior(18790);
			units.CreateNewVar(16020u, 5, resistanceText, resistanceText, 16001u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
			string thirdText = StringTable.aior(18811);
			units.CreateNewVar(16022u, 5, thirdText, thirdText, 16001u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
			string startPressureText = StringTable.aior(18756);
			units.CreateNewVar(16021u, 6, startPressureText, startPressureText, 16001u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
			// Stage results register their own unit variables after these.
			IsenthalpicFlashStageResults.CreateUnits(units);
			return 0;
		}

		public override int Edit(IntPtr wnd, [MarshalAs(UnmanagedType.U1)] bool bEditable)
		{
			// The form is editable only when both the object's `_editable` flag and the caller's
			// `bEditable` are true; the dialog result is discarded and 0 is always returned.
			using (IsenthalpicFlashForm isenthalpicFlashForm = new IsenthalpicFlashForm(this, _editable && bEditable))
			{
				object value = isenthalpicFlashForm.ShowDialog();
			}
			return 0;
		}

		public override int DataServer(RslvOpenServerData dsObj)
		{
			return 0;
		}

		public override int ReadXml(string file)
		{
			return 0;
		}

		public override int WriteXml(string file)
		{
			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool ValidateData(WrkResolveInterfaceValidationEntries errors)
		{
			// Each missing input adds its own error entry, but the method returns true in every
			// case, so callers must inspect `errors` to detect failure.
			if (StagePressures.Count == 0)
			{
				errors.Add(new WrkResolveInterfaceValidationEntry(StringTable.aior(18635), WrkInterfaceValidationSeverity.WRK_SEVERITY_ERROR));
			}
			if (RslvConstants.IsNA(StartPressure))
			{
				errors.Add(new WrkResolveInterfaceValidationEntry(StringTable.aior(18941), WrkInterfaceValidationSeverity.WRK_SEVERITY_ERROR));
			}
			if (RslvConstants.IsNA(StartTemperature))
			{
				errors.Add(new WrkResolveInterfaceValidationEntry(StringTable.aior(20003), WrkInterfaceValidationSeverity.WRK_SEVERITY_ERROR));
			}
			return true;
		}

		public override int Execute(ref string err)
		{
			// Runs only when `SolveOnExecute` is 1; any nonzero return from `DoCalculate` becomes
			// an error message and a return code of 1.
			if (SolveOnExecute == 1)
			{
				if (DoCalculate(GetConnectedComposition(), false) != 0)
				{
					err = StringTable.aior(19974);
					return 1;
				}
			}
			return 0;
		}

		[PVTPDataType(PVTPDataType.PVTP_INPUT, false)]
		[Category("Input")]
		[TypeConverter(typeof(FlashCompositionConverter))]
		[Description("Input Composition")]
		public new FlashComposition InputComposition
		{
			get
			{
				return base.InputComposition;
			}
			set
			{
				base.InputComposition = value;
			}
		}

		[Description("Input Component Properties")]
		[Category("Input")]
		[PVTPDataType(PVTPDataType.PVTP_INPUT, false)]
		[TypeConverter(typeof(FlashComponentPropertiesConverter))]
		public new FlashComponentProperties InputEOSProperties
		{
			get
			{
				return base.InputEOSProperties;
			}
			set
			{
				base.InputEOSProperties = value;
			}
		}

		[Category("Calculation")]
		[Description("Number of stage pressures")]
		public int StageCount
		{
			get
			{
				return StagePressures.Count;
			}
			set
			{
				// Both existing pressures and results are discarded, then the list is refilled
				// with 100.0 per stage. For example, setting 3 gives [100, 100, 100], while 0 or a
				// negative value leaves the list empty.
				StagePressures.Clear();
				stageResults.Clear();
				int i = 0;
				int num = value;
				for (; i < num; i++)
				{
					StagePressures.Add(100.0);
				}
			}
		}

		[Category("Calculation")]
		[WrkUnit(16019)]
		[Description("Stage pressures")]
		[PVTPDataType(PVTPDataType.PVTP_INPUT, false)]
		public List<double> StagePressures
		{
			get
			{
				return stagePressures;
			}
			set
			{
				stagePressures = value;
			}
		}

		[Description("Stage results")]
		[PVTPDataType(PVTPDataType.PVTP_OUTPUT, true)]
		[Category("Calculation results")]
		public ReadOnlyCollection<IsenthalpicFlashStageResults> StageResults
		{
			get
			{
				// The wrapper is a view over the live list, so it reflects results added after it
				// was obtained.
				return stageResults.AsReadOnly();
			}
		}

		[Description("Run calculations during RESOLVE timestep")]
		[Category("Calculation Settings")]
		public int SolveOnExecute
		{
			// Converts the stored bool to 0 or 1.
			get
			{
				int result;
				if (!m_execute)
				{
					result = 0;
					return result;
				}
				result = 1;
				return result;
			}
			set
			{
				// Any positive value enables execution and zero or a negative value disables it,
				// so setting 5 reads back as 1.
				m_execute = ((value > 0) ? true : false);
			}
		}

		[WrkMethodDescriptor("Perform isenthalpic flash on input composition", "ResolveMethod,IFMWFMethod", "Perform an isenthalpic flash on a given input composition. The stage pressures are already set up within the\r\nsupplied Isenthalpic flash object, and the results will also be written to this.", "flash~The Isenthalpic flash object which contains the stage pressures and receives the results.|composition~The EOS-PVT object which contains the compositional data, against which the flashes will be performed.")]
		public static int Calculate(IsenthalpicFlash flash, PxFlashCom composition)
		{
			return flash.DoCalculate(composition, true);
		}
	}
}

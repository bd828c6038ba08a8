/*
 * Models a water composition of salts and inhibitors as a Resolve data object with two input
 * ports, one for an EOS composition (PxFlashCom) and one for another WaterComposition. Edit pulls
 * data from whichever source is connected before showing a dialog, and Execute does the same with
 * the EOS composition taking precedence. Two edit flags stop Edit from reloading over confirmed
 * edits until the source is disconnected. Static methods tagged with WrkMethodDescriptor wrap the
 * instance operations, returning 1 for a null object and otherwise 0 or the instance call's code.
 * Dispose frees the salt and inhibitor data and two native handles through Release.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;
using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using PVTPPlantForms;
using PVTPResolveObjects;
using PxManagedUtils;
using PxManagedUtils.WrkInterfaces;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
	[WrkType("WaterComposition", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
	public partial class WaterComposition : PVTPDataObj, IWrkAutoCopy, IDisposable
	{
		/// <summary>
		/// Set once the edit dialog closes with OK; nothing in this file clears it.
		/// </summary>
		private bool _dataEdited;
		/// <summary>
		/// Set when the dialog is confirmed while a source was connected, and cleared by
		/// HandleDisconnect; while true, Edit skips reloading from the source so the user's edits
		/// stay.
		/// </summary>
		private bool _connectedDataEdited;
		/// <summary>
		/// Native pointers owned by this object and freed in Release, which nulls each one so a
		/// second call does nothing.
		/// </summary>
		private unsafe global::NativeComposition* _nativeComposition;

		private unsafe global::LngPlantHandle* _lngPlantHandle;

		/// <summary>
		/// Disposed and set to null by Release; most members here dereference these without a null
		/// check, so they are only usable before Dispose.
		/// </summary>
		protected SaltsData _saltsData;

		protected InhibitorsData _inhibitorsData;

		[Description("Is the total quantity of inhibitors and salts possible?")]
		[Category("Composition")]
		public bool AreQuantitiesValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Delegates to the virtual check, which ValidateData also uses, so both always
				// agree.
				return areQuantitiesValid();
			}
		}

		[Category("Composition")]
		[Description("Does the water composition contain no non-zero components?")]
		public bool IsPureWater
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isPureWater();
			}
		}

		[Description("Is the only non-zero component NaCl?")]
		[Category("Composition")]
		public bool IsSaline
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isSaline();
			}
		}

		[TypeConverter(typeof(SaltsDataConverter))]
		[Category("Salts data")]
		[Description("Salt composition data")]
		[Browsable(true)]
		public SaltsData Salts
		{
			get
			{
				return _saltsData;
			}
			set
			{
				_saltsData = value;
			}
		}

		[Category("Inhibitors data")]
		[TypeConverter(typeof(InhibitorsDataConverter))]
		[Description("Inhibitors composition data")]
		[Browsable(true)]
		public InhibitorsData Inhibitors
		{
			get
			{
				return _inhibitorsData;
			}
			set
			{
				_inhibitorsData = value;
			}
		}

		/// <summary>
		/// Returns 1 when a WaterComposition is connected, 2 when only an EOS composition is, and 0
		/// when neither is; a connected water composition wins if both are present.
		/// </summary>
		private int GetConnectionType()
		{
			WaterComposition connectedWaterComposition = GetConnectedWaterComposition();
			if (connectedWaterComposition != null)
			{
				return 1;
			}
			if (GetConnectedComposition() == null)
			{
				return 0;
			}
			return 2;
		}

		protected override void SetPorts()
		{
			// The first port accepts a PxFlashCom and the second a WaterComposition; the
			// GetConnected methods find them by this input type, and HandleConnect and
			// HandleDisconnect rebuild them.
			Ports.Add(new ResolveObjPort(StringTable.GetString(24382), typeof(PxFlashCom), 0, 1));
			Ports.Add(new ResolveObjPort(StringTable.GetString(24336), typeof(WaterComposition), 0, 1));
			Ports.TrimExcess();
		}

		/// <summary>
		/// Requires the inhibitor mole percent total and the salt mass percent total each to lie in
		/// [0, 100), every single inhibitor and salt quantity to be non-negative, and salinity to
		/// be non-negative, with any NA or NaN failing. For example a salt total of 100.0 fails
		/// while 99.9 passes; salinity has no upper bound here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected virtual bool areQuantitiesValid()
		{
			double totalInhibitorMolePercent = _inhibitorsData.TotalInhibitorMolePercent;
			if (totalInhibitorMolePercent >= 100.0 || totalInhibitorMolePercent < 0.0 || RslvConstants.IsNA(totalInhibitorMolePercent) || double.IsNaN(totalInhibitorMolePercent))
			{
				return false;
			}
			for (int i = 0; i < _inhibitorsData.InhibitorsCount; i++)
			{
				double inhibitorQuantity = _inhibitorsData[i];
				if (inhibitorQuantity < 0.0 || RslvConstants.IsNA(inhibitorQuantity) || double.IsNaN(inhibitorQuantity))
				{
					return false;
				}
			}
			double totalSaltMassPercent = _saltsData.TotalSaltMassPercent;
			if (totalSaltMassPercent >= 100.0 || totalSaltMassPercent < 0.0 || RslvConstants.IsNA(totalSaltMassPercent) || double.IsNaN(totalSaltMassPercent))
			{
				return false;
			}
			for (int i = 0; i < _saltsData.SaltsCount; i++)
			{
				double saltQuantity = _saltsData[i];
				if (saltQuantity < 0.0 || RslvConstants.IsNA(saltQuantity) || double.IsNaN(saltQuantity))
				{
					return false;
				}
			}
			double salinity = _saltsData.Salinity;
			if (salinity < 0.0 || RslvConstants.IsNA(salinity) || double.IsNaN(salinity))
			{
				return false;
			}
			return true;
		}

		private void Destroy()
		{
			// Both Dispose paths end in Release; Destroy adds nothing beyond it.
			Release();
		}

		private unsafe void Release()
		{
			// Each member is read into a local, freed, then nulled, so repeated calls skip what is
			// already released.
			SaltsData saltsData = _saltsData;
			if (saltsData != null)
			{
				((IDisposable)saltsData).Dispose();
				_saltsData = null;
			}
			InhibitorsData inhibitorsData = _inhibitorsData;
			if (inhibitorsData != null)
			{
				((IDisposable)inhibitorsData).Dispose();
				_inhibitorsData = null;
			}
			global::LngPlantHandle* lngPlantHandle = _lngPlantHandle;
			if (lngPlantHandle != null)
			{
				NativeMethods.DeleteLngPlantHandle((void*)lngPlantHandle);
				_lngPlantHandle = null;
			}
			global::NativeComposition* nativeComposition = _nativeComposition;
			if (nativeComposition != null)
			{
				NativeMethods.Delete((void*)nativeComposition, 280uL);
				_nativeComposition = null;
			}
		}

		public PxFlashCom GetConnectedComposition()
		{
			// Returns the source object on the first link of the first PxFlashCom port that has
			// any incoming link, or null when none is linked; the as cast also gives null if that
			// object is some other type.
			foreach (ResolveObjPort port in Ports)
			{
				if (port.incoming.Count <= 0 || !(port.Input == typeof(PxFlashCom)))
				{
					continue;
				}
				return port.incoming[0].outObj as PxFlashCom;
			}
			return null;
		}

		public WaterComposition GetConnectedWaterComposition()
		{
			// Same search as GetConnectedComposition, for the WaterComposition port.
			foreach (ResolveObjPort port in Ports)
			{
				if (port.incoming.Count <= 0 || !(port.Input == typeof(WaterComposition)))
				{
					continue;
				}
				return port.incoming[0].outObj as WaterComposition;
			}
			return null;
		}

		public override int CreateUnitControls(PxUnits units)
		{
			// Registers one unit variable named from the string table with NA limits; always
			// returns 0.
			string name = StringTable.GetString(24424);
			units.CreateNewVar(16037u, 4, name, name, 16001u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
			return 0;
		}

		public override int Edit(IntPtr wnd, [MarshalAs(UnmanagedType.U1)] bool bEditable)
		{
			// connectionType stays 0 when the connected data was already edited, so a later OK
			// leaves _connectedDataEdited as it is.
			int connectionType = 0;
			// Data is pulled from the connected source only while no confirmed edit exists for the
			// current connection.
			if (!_connectedDataEdited)
			{
				connectionType = GetConnectionType();
				if (connectionType == 1)
				{
					GetConnectedWaterComposition().CopyDataTo(this);
				}
				else if (connectionType == 2)
				{
					ReadFromEos(this, GetConnectedComposition());
				}
			}
			// The form is editable only when both _editable and the bEditable argument allow it.
			using (WaterCompositionForm waterCompositionForm = new WaterCompositionForm(this, _editable && bEditable))
			{
				// Cancelling the dialog leaves both flags unchanged.
				if (waterCompositionForm.ShowDialog() == DialogResult.OK)
				{
					_dataEdited = true;
					if (connectionType > 0)
					{
						_connectedDataEdited = true;
					}
				}
			}
			return 0;
		}

		public override int DataServer(RslvOpenServerData dsObj)
		{
			// This override and the two XML overrides below do no work and return 0.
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

		public override void HandleConnect(RslvDataObj connectObj, string name)
		{
			// After the base handling, works out whether the new link is a WaterComposition or a
			// PxFlashCom.
			base.HandleConnect(connectObj, name);
			Type type = null;
			if (connectObj is WaterComposition)
			{
				type = typeof(WaterComposition);
			}
			if (type == null && connectObj is PxFlashCom)
			{
				type = typeof(PxFlashCom);
			}
			if (type != null)
			{
				// Every port of the other input type is rebuilt with 0, 0 as its last two
				// arguments instead of the 0, 1 used by SetPorts. A link of any other type leaves
				// the ports alone.
				for (int i = 0; i < Ports.Count; i++)
				{
					if (Ports[i].Input != type)
					{
						Ports[i] = new ResolveObjPort(Ports[i].Name, Ports[i].Input, 0, 0);
					}
				}
			}
		}

		public override void HandleDisconnect(RslvDataObj connectObj)
		{
			base.HandleDisconnect(connectObj);
			// Rebuilds every port with 0, 1 again, undoing what HandleConnect changed.
			for (int i = 0; i < Ports.Count; i++)
			{
				Ports[i] = new ResolveObjPort(Ports[i].Name, Ports[i].Input, 0, 1);
			}
			// Clearing the flag makes the next Edit reload from whatever is still connected.
			_connectedDataEdited = false;
		}

		public virtual int addInhibitor(string inhibitor, double molePercent)
		{
			// Pass-through; the returned code comes from the inhibitor data.
			return _inhibitorsData.addInhibitor(inhibitor, molePercent);
		}

		public virtual int addSalt(string salt, double massPercent, [MarshalAs(UnmanagedType.U1)] bool recalculateSalinity)
		{
			// Pass-through; recalculateSalinity is forwarded unchanged to the salt data.
			return _saltsData.addSalt(salt, massPercent, recalculateSalinity);
		}

		[WrkMethodDescriptor("Remove all inhibitors and salts from the water composition", "ResolveMethod,IFMWFMethod", "Removes all inhibitors and salts from the water composition.", "composition~The water composition object.|returns~none")]
		public static int RemoveAllComponents(WaterComposition composition)
		{
			// Like the other static workflow entry points, this returns 1 for a null composition
			// and 0 otherwise.
			if (composition == null)
			{
				return 1;
			}
			composition.RemoveAllComponents();
			return 0;
		}

		public virtual void RemoveAllComponents()
		{
			// Clears inhibitors first, then salts.
			RemoveAllInhibitors();
			RemoveAllSalts();
		}

		[WrkMethodDescriptor("Remove all inhibitors from the water composition", "ResolveMethod,IFMWFMethod", "Removes all inhibitors from the water composition.", "composition~The water composition object.|returns~none")]
		public static int RemoveAllInhibitors(WaterComposition composition)
		{
			if (composition == null)
			{
				return 1;
			}
			composition.RemoveAllInhibitors();
			return 0;
		}

		public virtual void RemoveAllInhibitors()
		{
			_inhibitorsData.removeAllInhibitors();
		}

		[WrkMethodDescriptor("Remove all salts from the water composition", "ResolveMethod,IFMWFMethod", "Removes all salts from the water composition.", "composition~The water composition object.|returns~none")]
		public static int RemoveAllSalts(WaterComposition composition)
		{
			if (composition == null)
			{
				return 1;
			}
			composition.RemoveAllSalts();
			return 0;
		}

		public virtual void RemoveAllSalts()
		{
			_saltsData.removeAllSalts();
		}

		[WrkMethodDescriptor("Remove components with a quantity of zero from the water composition", "ResolveMethod,IFMWFMethod", "Removes any inhibitor or salt component with a quantity of zero (or less) from the water composition.", "composition~The water composition object.|returns~none")]
		public static int RemoveZeroQuantityComponents(WaterComposition composition)
		{
			if (composition == null)
			{
				return 1;
			}
			composition.RemoveZeroQuantityComponents();
			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool ValidateData(WrkResolveInterfaceValidationEntries errors)
		{
			// Adds one warning entry and returns false when the quantities fail the check;
			// otherwise nothing is added.
			if (areQuantitiesValid())
			{
				return true;
			}
			errors.Add(new WrkResolveInterfaceValidationEntry(StringTable.GetString(24476), WrkInterfaceValidationSeverity.Warning));
			return false;
		}

		public override int Execute(ref string err)
		{
			// A linked EOS composition takes precedence and its LoadComposition code is returned.
			// Unlike Edit, this ignores _connectedDataEdited.
			PxFlashCom connectedComposition = GetConnectedComposition();
			if (connectedComposition != null)
			{
				return LoadComposition(connectedComposition);
			}
			// Otherwise a linked water composition copies its data into this one; 0 is returned
			// whether or not anything is linked.
			WaterComposition waterComposition = GetConnectedWaterComposition();
			if (waterComposition == null)
			{
				return 0;
			}
			waterComposition.CopyDataTo(this);
			return 0;
		}

		[WrkMethodDescriptor("Add a quantity of the named inhibitor to the water composition", "ResolveMethod,IFMWFMethod", "Adds a specified amount of the named inhibitor to the water composition.\r\nIf the inhibitor is already present, adds the specified amount to the current quantity.\r\nFails if the inhibitor name is unrecognised or the maximum number of inhibitors has already been reached.", "composition~The water composition object.|inhibitor~The name of the inhibitor to add.|molePercent~The mole percent of inhibitor to add.|returns~0 if successful; 1 if an error occurs")]
		public static int AddInhibitor(WaterComposition composition, string inhibitor, double molePercent)
		{
			int result;
			if (composition == null)
			{
				result = 1;
			}
			else
			{
				// The result is whatever addInhibitor returns for the name and amount.
				result = composition.addInhibitor(inhibitor, molePercent);
			}
			return result;
		}

		[WrkMethodDescriptor("Add a quantity of inhibitor by index to the water composition", "ResolveMethod,IFMWFMethod", "Adds a specified amount of the selected inhibitor to the water composition.\r\nIf the inhibitor is already present, adds the specified amount to the current quantity.\r\nFails if the inhibitor index is unrecognised or the maximum number of inhibitors has already been reached.", "composition~The water composition object.|Inhibitor~Enumeration index of the inhibitor to add.|molePercent~The mole percent of inhibitor to add.|returns~0 if successful; 1 if an error occurs")]
		public static int AddInhibitor(WaterComposition composition, EOSInhibitor inhibitor, double molePercent)
		{
			if (composition == null)
			{
				return 1;
			}
			// The enum value is cast to an index into SupportedInhibitorNames, so the inhibitor
			// picked is the one at that position in the list; the named path then does the work.
			string inhibitorName = composition.Inhibitors.SupportedInhibitorNames[(int)inhibitor];
			return composition.addInhibitor(inhibitorName, molePercent);
		}

		[WrkMethodDescriptor("Add a quantity of the named salt to the water composition", "ResolveMethod,IFMWFMethod", "Adds a specified amount of the named salt to the water composition.\r\nIf the salt is already present, adds the specified amount to the current quantity.\r\nFails if the salt name is unrecognised or the maximum number of salts has already been reached.", "composition~The water composition object.|salt~The name of the salt to add.|massPercent~The mass percent of salt to add.|returns~0 if successful; 1 if an error occurs")]
		public static int AddSalt(WaterComposition composition, string salt, double massPercent)
		{
			int result;
			if (composition == null)
			{
				result = 1;
			}
			else
			{
				// Both AddSalt overloads ask for salinity to be recalculated after the add.
				result = composition.addSalt(salt, massPercent, recalculateSalinity: true);
			}
			return result;
		}

		[WrkMethodDescriptor("Add a quantity of salt by index to the water composition", "ResolveMethod,IFMWFMethod", "Adds a specified amount of the selected salt to the water composition.\r\nIf the salt is already present, adds the specified amount to the current quantity.\r\nFails if the salt name is unrecognised or the maximum number of salts has already been reached.", "composition~The water composition object.|salt~Enumeration index of the salt to add.|massPercent~The mass percent of salt to add.|returns~0 if successful; 1 if an error occurs")]
		public static int AddSalt(WaterComposition composition, EOSSalt salt, double massPercent)
		{
			if (composition == null)
			{
				return 1;
			}
			// The enum value indexes SupportedSaltNames the same way as for inhibitors.
			string saltName = composition.Salts.SupportedSaltNames[(int)salt];
			return composition.addSalt(saltName, massPercent, recalculateSalinity: true);
		}

		[WrkMethodDescriptor("Set the water composition using the water description in the EOS composition", "ResolveMethod,IFMWFMethod", "Read the water description held within the EOS composition object and copy it to the the water composition object.", "waterComposition~The water composition object.|eosComposition~The EOS composition object.|returns~0 if successful; 1 if an error occurs")]
		public static int ReadFromEos(WaterComposition waterComposition, PxFlashCom eosComposition)
		{
			int result;
			if (waterComposition == null)
			{
				result = 1;
			}
			else
			{
				// eosComposition is passed on unchecked; Edit uses this path when only an EOS
				// composition is connected.
				result = waterComposition.LoadComposition(eosComposition);
			}
			return result;
		}

		[WrkMethodDescriptor("Set the water description in the EOS composition using the water composition", "ResolveMethod,IFMWFMethod", "Write the water composition object data to the water description held within the EOS composition object.", "waterComposition~The water composition object.|eosComposition~The EOS composition object.|returns~0 if successful; 1 if an error occurs")]
		public static int WriteToEos(WaterComposition waterComposition, PxFlashCom eosComposition)
		{
			int result;
			if (waterComposition == null)
			{
				result = 1;
			}
			else
			{
				// Returns the WriteToComposition code for the given EOS composition.
				result = waterComposition.WriteToComposition(eosComposition);
			}
			return result;
		}

		[WrkMethodDescriptor("Duplicate water composition object", "ResolveMethod,IFMWFMethod", "Write the water composition object data to another water composition object.", "sourceWaterComposition~The water composition object being copied from.|targetWaterComposition~The water composition object being copied to.|returns~0 if successful; 1 if an error occurs")]
		public static int CopyWaterComposition(WaterComposition sourceWaterComposition, WaterComposition targetWaterComposition)
		{
			// If either object is null, 1 is returned and nothing is copied.
			if (sourceWaterComposition == null || targetWaterComposition == null)
			{
				return 1;
			}
			sourceWaterComposition.CopyDataTo(targetWaterComposition);
			return 0;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches end in Release, so managed members and native handles are freed
			// whether or not disposing is true.
			if (disposing)
			{
				Destroy();
			}
			else
			{
				Release();
			}
		}

		public sealed override void Dispose()
		{
			// Frees everything, then suppresses finalization because Release has already run.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

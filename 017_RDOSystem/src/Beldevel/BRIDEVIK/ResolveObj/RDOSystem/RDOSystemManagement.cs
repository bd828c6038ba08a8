using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using PxManagedUtils;

using Beldevel.BRIDEVIK.RDOManager;

/*
	Abstract: RDO system object
*/

namespace Beldevel.BRIDEVIK.ResolveObj.RDOSystem
{
	/// <summary>
	/// Management data object for an RDO system
	/// </summary>
	[WrkType("RDOSystem", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
	public class RDOSystemManagement : RslvDataObj, IDisposable
	{
		/// <summary>
		/// Indexer class to allow access to object using its name - also supports iteration.
		/// </summary>
		public sealed class ObjectsIndexer : IEnumerable<RslvDataObj>
		{
			private readonly RDOManagement parent;

			/// <summary>
			/// Constructor
			/// </summary>
			internal ObjectsIndexer(RDOManagement p)
			{
				parent = p;
			}

			/// <summary>
			/// Indexer by integer value
			/// </summary>
			public RslvDataObj this[int index]
			{
				get
				{
					// Lookup by position walks the dictionary from the start each time, so the
					// index follows the ItemList enumeration order.
					if (index < 0)
						throw new ArgumentOutOfRangeException("index", index, "Value must be in range 0..");
					int n = -1;
					foreach (KeyValuePair<string, RDOItem> kvp in parent.ItemList)
					{
						if (++n == index)
							return kvp.Value.DataObject;
					}
					// Reached when the index is at or beyond the item count.
					throw new ArgumentOutOfRangeException("index", index, "Unable to find item in list");
				}
				set
				{
					if (index < 0)
						throw new ArgumentOutOfRangeException("index", index, "Value must be in range 0..");
					int n = -1;
					foreach (KeyValuePair<string, RDOItem> kvp in parent.ItemList)
					{
						if (++n == index)
						{
							kvp.Value.DataObject = value;
							return;
						}
					}
					throw new ArgumentOutOfRangeException("index", index, "Unable to find item in list");
				}
			}

			/// <summary>
			/// Indexer by string - data object value
			/// </summary>
			public RslvDataObj this[string name]
			{
				get
				{
					// Throws KeyNotFoundException for an unknown name rather than returning null.
					return parent.ItemList[name].DataObject;
				}
				set
				{
					parent.ItemList[name].DataObject = value;
				}
			}

			/// <summary>
			/// Copy items to array
			/// </summary>
			public void CopyTo(RslvDataObj[] array, int arrayIndex)
			{
				if (array == null)
					throw new ArgumentNullException("array");
				if (arrayIndex < 0)
					throw new ArgumentOutOfRangeException("array", arrayIndex, "Lower bound of range is negative.");
				// This check also rejects an empty collection copied to the end of the array, for
				// example arrayIndex 5 on a 5-element array.
				if (arrayIndex >= array.Length)
					throw new ArgumentOutOfRangeException("array", arrayIndex, "Offset is bigger than size of array.");
				// For example a 5-element array, arrayIndex 3 and 3 items gives 6 > 5, so nothing
				// is copied.
				if (arrayIndex + parent.ItemList.Count > array.Length)
					throw new ArgumentOutOfRangeException("array", arrayIndex, "Not enough room from offset to end of array to copy collection into.");
				
				foreach (KeyValuePair<string, RDOItem> kvp in parent.ItemList)
					array[arrayIndex++] = kvp.Value.DataObject;
			}

			/// <summary>
			/// Test for presence of data object within the system
			/// </summary>
			public bool Contains(RslvDataObj dataObject)
			{
				// Matching is by reference, not by name.
				return GetRDOItem(dataObject) != null;
			}

			/// <summary>
			/// Test for existence of an item in the system with the specified name
			/// </summary>
			public bool Contains(string name)
			{
				return parent.ItemList.ContainsKey(name);
			}

			/// <summary>
			/// Count of the number of items in this list
			/// </summary>
			public int GetCount()
			{
				return parent.ItemList.Count;
			}

			/// <summary>
			/// **DEPRECATED**
			/// </summary>
			[WrkObsolete("Use ObjectCount property from parent RDO system")]
			public int Count
			{
				get
				{
					return parent.ItemList.Count;
				}
			}

			/// <summary>
			/// IEnumerable for iteration of the list
			/// </summary>
			/// <returns></returns>
			public System.Collections.Generic.IEnumerator<RslvDataObj> GetEnumerator()
			{
				foreach (KeyValuePair<string, RDOItem> kvp in parent.ItemList)
					yield return kvp.Value.DataObject;
			}
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return (System.Collections.IEnumerator)this.GetEnumerator();
			}

			/// <summary>
			/// Get the (first) name corresponding to the specified data object.
			/// </summary>
			/// <returns>The name or an empty string if dataObject was not in the list</returns>
			public string GetName(RslvDataObj dataObject)
			{
				RDOItem item = GetRDOItem(dataObject);
				if (null != item)
					return item.VarName;
				// An empty string here only means not found.
				return string.Empty;
			}

			/// <summary>
			/// Get the RDOItem corresponding to the specified data object.
			/// </summary>
			/// <returns>The item or null if dataObject was not in the list</returns>
			public RDOItem GetRDOItem(RslvDataObj dataObject)
			{
				if (null == dataObject)
					return null;
				foreach (KeyValuePair<string, RDOItem> kvp in parent.ItemList)
				{
					// Reference comparison; the first item holding this object wins if several do.
					if (dataObject == kvp.Value.DataObject)
						return kvp.Value;
				}
				return null;
			}

			/// <summary>
			/// Get the RDOItem corresponding to the specified name.
			/// </summary>
			/// <returns>The item or null if name was not in the list</returns>
			public RDOItem GetRDOItem(string name)
			{
				RDOItem item;
				if (parent.ItemList.TryGetValue(name, out item))
					return item;
				return null;
			}

			/// <summary>
			/// Create a new array with the sub-models
			/// </summary>
			public RslvDataObj[] ToArray()
			{
				RslvDataObj[] result = new RslvDataObj[parent.ItemList.Count];
				int index = 0;
				foreach (KeyValuePair<string, RDOItem> kvp in parent.ItemList)
					result[index++] = kvp.Value.DataObject;
				return result;
			}
		}


		/// <summary>
		/// Indexer class to allow access to system objects using ints or their names - also supports iteration.
		/// </summary>
		public RDOSysObjIndexer sysObjIndexer = null;

		private ObjectsIndexer objectsIndexer = null;

		/// <summary>
		/// Delete a bitmap
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// Key in registry under HKCU
		/// </summary>
		public const string SubRegistryKey = @"SOFTWARE\Petroleum Experts\RDO";

		/// <summary>
		/// Checking function implementation, returns false if the public key returned doesn't match
		/// or is null or has different length.
		/// </summary>

		protected bool CheckOK()
		{
			byte[] calleePubKey = this.GetType().Assembly.GetName().GetPublicKey();

			// The calling assembly is the one whose code invoked CheckOK; called from the
			// constructor, that is this assembly itself, so a caller's public key is never
			// compared here.
			byte[] callerPubKey = System.Reflection.Assembly.GetCallingAssembly().GetName().GetPublicKey();

			// A zero-length key means the assembly is not strong-named, which is rejected even
			// when both keys are empty.
			if (calleePubKey.Length != callerPubKey.Length || calleePubKey.Length == 0)
				return false;

			for (int i = 0; i < calleePubKey.Length; ++i)
				if (calleePubKey[i] != callerPubKey[i])
					return false;

			return true;
		}

		/// <summary>
		/// Underlying RDO data
		/// </summary>
		internal RDOResolveContextData resolveContext = new RDOResolveContextData();

		/// <summary>
		/// List of assemblies to use to find candiates for RDO data objects
		/// </summary>
		public RDOCandidateAssemblyList candidateList = new RDOCandidateAssemblyList();

		/// <summary>
		/// Underlying RDO model
		/// </summary>
		public RDOManagement rdo = new RDOManagement();

		/// <summary>
		/// Constructor
		/// </summary>
		public RDOSystemManagement()
		{
			/*
			Get the public key so we can confirm that the caller assembly has the correct origin
			*/
			if (!CheckOK())
				throw new NotImplementedException();

			// Both indexers hold the same RDOManagement instance, so they see every later change
			// to its ItemList.
			objectsIndexer = new ObjectsIndexer(rdo);

			sysObjIndexer = new RDOSysObjIndexer(rdo);

			/* Installed list of candidates */
			string binDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			candidateList.Add(binDirectory + @"\csCBMethaneLayerThickness.dll");
			candidateList.Add(binDirectory + @"\csCBMethaneLayerThicknessAndArea.dll");
			candidateList.Add(binDirectory + @"\csCBMethaneLayerMass.dll");
			candidateList.Add(binDirectory + @"\csCBMethaneLayerThickness.dll");
			candidateList.Add(binDirectory + @"\csCBMethaneLayerThicknessAndArea.dll");
			candidateList.Add(binDirectory + @"\csCBMethaneLayerMass.dll");
			candidateList.Add(binDirectory + @"\csTransientDataProcessor.dll");
			candidateList.Add(binDirectory + @"\csBlockMetrics.dll");
			candidateList.Add(binDirectory + @"\csTransientFitter.dll");
			candidateList.Add(binDirectory + @"\csGeneralisedMaterialBalance.dll");
			candidateList.Add(binDirectory + @"\csMaterialBalanceFitter.dll");
			candidateList.Add(binDirectory + @"\csMaterialBalance.dll");
			candidateList.Add(binDirectory + @"\csRPetWellController.dll");
			candidateList.Add(binDirectory + @"\csHistoryDataGenerator.dll");
			candidateList.Add(binDirectory + @"\csRlsRDOTestGenerator.dll");
			candidateList.Add(binDirectory + @"\csRPetWellSim.dll");
			candidateList.Add(binDirectory + @"\csRPetWellMultilat.dll");
			candidateList.Add(binDirectory + @"\csAddFromExcel.dll");
			candidateList.Add(binDirectory + @"\csImportCoreYield.dll");
			// The last two candidate names come from the resource table and are appended to the
			// directory as they stand.
			candidateList.Add(binDirectory + ResourceStrings.atg(33219));
			candidateList.Add(binDirectory + ResourceStrings.atg(33241));

			/* Check registry for extra candidates */
			WrkRegistry reg = new WrkRegistry();
			reg.BaseRegistryKey = Microsoft.Win32.Registry.CurrentUser;
			reg.SubKey = SubRegistryKey;

			// Registry values are read by name as "0", "1", ... up to the value count, so a gap in
			// the numbering leaves later values unread.
			for (int i = 0; i < reg.ValueCount(); ++i)
			{
				try
				{
					// Any failure reading one entry is swallowed so that a single bad entry cannot
					// stop the constructor or the remaining entries.
					string candidate = reg.Read(i.ToString());
					if (string.IsNullOrWhiteSpace(candidate))
						continue;
					// Is it a duplicate (same assembly name)?
					string candidateName = System.IO.Path.GetFileName(candidate);
					bool dupe = false;
					foreach (string candidate2 in candidateList)
					{
						// A registry entry is skipped when its file name matches one already
						// listed, whatever its directory; string.Compare here is case-sensitive.
						if (string.Compare(System.IO.Path.GetFileName(candidate2), candidateName) == 0)
						{
							dupe = true;
							break;
						}
					}
					if (dupe)
						continue;
					candidateList.Add(candidate);
				}
				catch (Exception) { }
			}

		}

		/// <summary>
		/// Finalizer
		/// </summary>
		~RDOSystemManagement()
		{
			// Finalizer calls Dispose(false)
			Dispose(false);
		}
		/// <summary>
		/// Dispose method
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Take yourself off the Finalization queue to prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Dispose method
		/// </summary>
		protected void Dispose(bool disposing)
		{
			// Free unmanaged objects
			rdo.Dispose();
		}

		/// <summary>
		/// Get the bitmap
		/// </summary>
		/// <returns></returns>
		public static IntPtr GetBitmap()
		{
			// GetHbitmap creates a new GDI handle on every call; the caller must pass it to
			// ReleaseBitmap.
			Bitmap bm = global::RDOSystem.Resource.ResourceBitmap;
			return bm.GetHbitmap();
		}

		/// <summary>
		/// Release the bitmap
		/// </summary>
		/// <param name="bm"></param>
		public static void ReleaseBitmap(IntPtr bm)
		{
			// Frees the GDI handle made by GetBitmap; there is no gdi32 under Mono.
			try { DeleteObject(bm); } catch (EntryPointNotFoundException) { } catch (DllNotFoundException) { }
		}

		/// <summary>
		/// Ask the object to modify itself
		/// </summary>
		///<param name="wnd" />
		///<param name="bEditable" />
		public override int Edit(IntPtr wnd, bool bEditable)
		{
			global::RDOSystem.RDOSystemForm form = new global::RDOSystem.RDOSystemForm(this);
			// Control.FromHandle returns null for a window not owned by a Windows Forms control,
			// in which case the dialog has no explicit owner.
			form.ShowDialog(System.Windows.Forms.Control.FromHandle(wnd));
			return 0;
		}

		/// <summary>
		/// Ask the object to create unit controls
		/// </summary>
		///<param name="units" />
		public override int CreateUnitControls(PxUnits units)
		{
			// Sub-objects only get unit controls when the caller is not the assembly named
			// "dotNetServer".
			bool fromDotNet = string.Compare(System.Reflection.Assembly.GetCallingAssembly().GetName().Name, "dotNetServer") == 0;
			if (!fromDotNet)
			{
				foreach (KeyValuePair<string, RDOItem> kvp2 in rdo.ItemList)
				{
					RDOItem item = kvp2.Value;
					if (null == item.DataObject)
						continue;
					item.DataObject.CreateUnitControls(units);

				}
			}
			return 0;
		}

		/// <summary>
		/// Set the callback to use
		/// </summary>
		///<param name="cb" />
		///<param name="handle" />
		public override int SetResolveCallback(ResolveCB cb, IntPtr handle)
		{
			resolveContext.resolveCB = cb;
			resolveContext.resolveHandle = handle;
			return 0;
		}

		/// <summary>
		/// Set things to run in interactive mode
		/// </summary>
		///<param name="units" />
		public override void SetAsInteractive(PxUnits units)
		{
			base.SetAsInteractive(units);
			// The unit system is stored in the shared resolve context before the sub-objects are
			// switched over.
			resolveContext.unitSys = units;
			foreach (KeyValuePair<string, RDOItem> kvp in rdo.ItemList)
			{
				RDOItem item = kvp.Value;
				if (item.DataObject != null)
					item.DataObject.SetAsInteractive(units);
			}
		}

		/// <summary>
		/// Set the resolve context
		/// </summary>
		///<param name="ctx" />
		public override void PassRslvContext(WrkResolveContext ctx)
		{
			base.PassRslvContext(ctx);
			// Stored in the shared resolve context that each RDOItem is built with.
			resolveContext.resolveCtx = ctx;
		}

		#region Object (not static) methods

		/// <summary>
		/// Set ports. - not used
		/// </summary>
		protected override void SetPorts()
		{
			/* Do nothing */
		}

		/// <summary>
		///
		/// </summary>
		public override int SetFileStream(byte[] byteArray, ref string err)
		{
			try
			{
				rdo.FromByteArray(byteArray, resolveContext);
			}
			catch (Exception ex)
			{
				// The inner message, if any, replaces err and the outer message follows it; for
				// example inner "X" and outer "Y" give "XY".
				Exception pointer = ex.InnerException;

				if (null != pointer)
					err = ex.InnerException.Message;
				err += ex.Message;
				// Returns 1 on failure so the host reads any non-zero result as an error.
				return 1;
			}
			return 0;
		}

		/// <summary>
		///
		/// </summary>
		public override int GetFileStream(ref byte[] byteArray, ref string err)
		{
			byteArray = rdo.ToByteArray();
			return 0;
		}

		/// <summary>
		///
		/// </summary>
		public override int ReadXml(string file)
		{
			return 0;
		}

		/// <summary>
		///
		/// </summary>
		public override int WriteXml(string file)
		{
			return 0;
		}

		/// <summary>
		///
		/// </summary>
		public override int Execute(ref string err)
		{
			try
			{
				// Same update as the static Run method, but here the error text is passed back to
				// the host.
				rdo.Update(null);
			}
			catch (Exception ex)
			{
				Exception pointer = ex.InnerException;

				if (null != pointer)
					err = ex.InnerException.Message;
				err += ex.Message;
				return 1;
			}
			return 0;
		}

		/// <summary>
		///
		/// </summary>
		public override bool ValidateData(WrkResolveInterfaceValidationEntries errors)
		{
			bool result = true;
			/* Check all base data objects */
			foreach (KeyValuePair<string, RDOItem> kvp in rdo.ItemList)
			{
				RDOItem item = kvp.Value;
				if (null == item.DataObject)
					continue;
				// Once one sub-object fails, the rest are not validated, and false is returned.
				if (result)
					result = item.DataObject.ValidateData(errors);
			}
			return result;
		}

		/// <summary>
		///
		/// </summary>
		///<param name="data" />
		public override int StartOfRun(WrkResolveInterfaceStartRun data)
		{
			foreach (KeyValuePair<string, RDOItem> kvp in rdo.ItemList)
			{
				RDOItem item = kvp.Value;
				if (null == item.DataObject)
					continue;
				item.DataObject.StartOfRun(data);
			}
			return 0;
		}

		/// <summary>
		/// 
		/// </summary>
		public override int EndOfRun()
		{
			foreach (KeyValuePair<string, RDOItem> kvp in rdo.ItemList)
			{
				RDOItem item = kvp.Value;
				if (null == item.DataObject)
					continue;
				item.DataObject.EndOfRun();
			}
			return 0;
		}

		/// <summary>
		/// 
		/// </summary>
		public override int InterruptEndOfRun()
		{
			foreach (KeyValuePair<string, RDOItem> kvp in rdo.ItemList)
			{
				RDOItem item = kvp.Value;
				if (null == item.DataObject)
					continue;
				item.DataObject.InterruptEndOfRun();
			}
			return 0;
		}

		/// <summary>
		/// 
		/// </summary>
		public override WrkTimestepData GetResults()
		{
			WrkTimestepData result = null;
			foreach (KeyValuePair<string, RDOItem> kvp in rdo.ItemList)
			{
				RDOItem item = kvp.Value;
				if (null == item.DataObject)
					continue;
				WrkTimestepData r2 = item.DataObject.GetResults();
				if (null == r2)
					continue;
				// The first non-null result becomes the returned object, and nodes from every
				// later sub-object are appended to that same object.
				if (null == result)
					result = r2;
				else
				{
					foreach (WrkResolveInterfaceNodeVariables nd in r2.nodes)
						result.nodes.Add(nd);
				}
			}
			// Null when no sub-object returned results, including when the list is empty.
			return result;
		}

		/// <summary>
		/// Does this object use any time-dependent behaviour?
		/// </summary>
		/// <returns>True if yes, false otherwise</returns>
		public override bool IsTimeDependent()
		{
			// Always true, so the host calls InitialiseTimestep and Timestep even when no
			// sub-object is time-dependent.
			return true; /* yes, we always need to initialise and timestep our internals */
		}

		/// <summary>
		///
		/// </summary>
		///<param name="data" />
		public override int InitialiseTimestep(WrkResolveInitTimestepData data)
		{
			foreach (KeyValuePair<string, RDOItem> kvp2 in rdo.ItemList)
			{
				RDOItem item = kvp2.Value;

				RslvDataObj obj = item.DataObject;
				if (null == obj)
					continue;
				if (!item.DataObject.IsTimeDependent())
					continue;
				// Stops at the first sub-object reporting failure; sub-objects after it are not
				// initialised.
				if (item.DataObject.InitialiseTimestep(data) > 0)
					return 1;
			}
			return 0;
		}

		/// <summary>
		///
		/// </summary>
		///<param name="data" />
		public override int Timestep(WrkResolveInterfaceTimestep data)
		{
			foreach (KeyValuePair<string, RDOItem> kvp2 in rdo.ItemList)
			{
				RDOItem item = kvp2.Value;

				RslvDataObj obj = item.DataObject;
				if (null == obj)
					continue;
				if (!item.DataObject.IsTimeDependent())
					continue;
				// Stops at the first failing sub-object; later sub-objects are not stepped for
				// this timestep.
				if (item.DataObject.Timestep(data) > 0)
					return 1;
			}
			return 0;
		}

		/// <summary>
		/// Get the internal data objects
		/// </summary>
		///<returns></returns>
		public override List<RslvEmbeddedObject> GetDataObjectList()
		{
			List<RslvEmbeddedObject> result = new List<RslvEmbeddedObject>();
			foreach (KeyValuePair<string, RDOItem> kvp2 in rdo.ItemList)
			{
				RDOItem item = kvp2.Value;
				if (null == item.DataObject)
					continue;
				// Items with a null data object are left out, so this list can be shorter than
				// ObjectCount.
				result.Add(new RslvEmbeddedObject(item.DataObject, item.VarName));
			}
			return result;
		}
#endregion
#region Data exposed
		/// <summary>
		/// Placeholder value, not browsable
		/// </summary>
		[Browsable(false), WrkBrowseable(false)]
		public double _dummy { get { return 0; } set { } }
		// Don't browse through the objects properties - its just not good for "speed" on large cases.
		/// <summary>
		/// Expose sub objects
		/// </summary>
		[Category("Object data")]
		[Description("Internal objects")]
		[WrkBrowseable(true)]
		[Browsable(false)]
		public ObjectsIndexer Objects { get { return objectsIndexer; } }

		/// <summary>
		/// Array of objects within this RDO System object
		/// </summary>
		[Category("Object data")]
		[Description("Internal objects")]
		[WrkBrowseable(false)]
		[Browsable(true)]
		public ReadOnlyCollection<RslvDataObj> ObjectsCollection { get { return new ReadOnlyCollection<RslvDataObj>(objectsIndexer.ToArray()); } }

		/// <summary>
		/// Count of the number of data objects within this RDO System object
		/// </summary>
		[Category("Object data")]
		[Description("Count of internal objects")]
		[WrkBrowseable(true)]
		[Browsable(false)]
		public int ObjectCount { get { return objectsIndexer.GetCount(); } }

		/// <summary>
		/// Display the names of the contained objects.  They're specified in the .rdo file for each object.
		/// </summary>
		[Category("Object data")]
		[Description("The names associated with internal objects")]
		[WrkBrowseable(true)]
		[Browsable(false)]
		public ReadOnlyCollection<string> ObjectNames
		{
			get
			{
				List<string> names = new List<string>();
				int len = objectsIndexer.GetCount();
				for (int i = 0; i < len; ++i)
				{
					// Each positional lookup walks the list from the start, so building the names
					// costs time that grows with the square of the item count.
					RslvDataObj s = objectsIndexer[i];
					if (null == s)
						continue;
					// Name lookup is by reference and returns the first item holding this object.
					string name = objectsIndexer.GetName(s);
					names.Add(name);
				}
				return names.AsReadOnly();
			}
		}

		/// <summary>
		/// Display the type names of the contained objects.
		/// </summary>
		[Category("Object data")]
		[Description("The type-names associated with internal objects")]
		[WrkBrowseable(true)]
		[Browsable(false)]
		public ReadOnlyCollection<string> ObjectTypeNames
		{
			get
			{
				List<string> typeNames = new List<string>();
				int len = objectsIndexer.GetCount();
				for (int i = 0; i < len; ++i)
				{
					RslvDataObj s = objectsIndexer[i];
					if (null == s)
						continue;
					string typeName = s.GetType().FullName;
					// Types under this namespace are shown by their last name segment only; for
					// example "Beldevel.BRIDEVIK.ResolveObj.A.B" becomes "B". Other types keep their
					// full name.
					if (typeName.StartsWith("Beldevel.BRIDEVIK.ResolveObj.", StringComparison.InvariantCultureIgnoreCase))
					{
						string[] areas = typeName.Split(new char[] { '.' });
						typeName = areas[areas.Length - 1];

					}
					typeNames.Add(typeName);
				}
				return typeNames.AsReadOnly();
			}
		}
#endregion
#region wire behaviour

		#region New Methods

		/// <summary>
		/// Add a new copy of an internal RDO data object to the RDO system using a specified 
		/// name to identify it.  If the name is already in use, then the existing item with the 
		/// name will be deleted first.
		/// </summary>
		/// <param name="model">The model to add the object to</param>
		/// <param name="name">The name to associate with this in the RDO system</param>
		/// <param name="dataObject">The dataObject to insert</param>
		/// <returns>The number of items successfully added</returns>
		[WrkMethodDescriptor(
			"Add a new copy of a data object to the RDO system using the specified name",
			"ResolveMethod,IFMWFMethod,IVMWFMethod",
			"Add a completely new copy of a data object to the RDO system.\r\n" +
			"If the specified name is already in use, the previous item will be removed before the new copy is added.\r\n" +
			"The data object added must be able to be copied",
			"model~The RDOSystemManagement object which contains the model.|" +
			"name~The name to associate with the new data object.|" +
			"dataObject~The dataObject to add.|" +
			"Returns~1 if a new copy of the item was added, 0 otherwise."
			)]
		public static int AddNewCopyOfDataObject(RDOSystemManagement model, string name, RslvDataObj dataObject)
		{
			// A null or empty name adds nothing and removes nothing.
			if (!string.IsNullOrEmpty(name))
			{
				// Any existing item with this name is removed before the object is checked, so a
				// null dataObject still deletes the old item and returns 0.
				RemoveDataObjectByName(model, name);
				RslvDataObj obj = dataObject;
				if (null == obj)
					return 0;
				RDOItem item = new RDOItem(model.resolveContext, name, dataObject);
				// RDOItem can end up without a data object, for example when the object cannot be
				// copied; the item is then disposed and nothing is added.
				if(null == item.DataObject)
				{
					item.Dispose();
					return 0;
				}
				// The item is keyed by its VarName.
				model.rdo.ItemList.Add(item.VarName, item);
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Run the RDO model.
		/// </summary>
		/// <param name="model">The model to run</param>
		/// <returns>0 if the update succeeds, 1 if it fails</returns>
		[WrkMethodDescriptor("Update system dependencies", "ResolveMethod,IFMWFMethod",
			"Runs the RDO model, passing data between dependent models and executing the models individually to ensure that" +
			"\r\nthe model is self-consistent and up to date.",
			"model~The RDOSystemManagement object which contains the model to update.")]
		public static int Run(RDOSystemManagement model)
		{
			try
			{
				model.rdo.Update(null);
			}
			catch (System.Exception)
			{
				// The exception detail is dropped; only 1 reaches the caller.
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Retrieve one of the sub-models
		/// </summary>
		/// <param name="model">The model from which we'd like to retrieve</param>
		/// <param name="name">The name of the data object</param>
		/// <returns>The data object retrieved (can be null!)</returns>
		[WrkMethodDescriptor("Retrieve one of the sub-models from this object",
			"ResolveMethod,IFMWFMethod",
			"Retrieves one of the underlying data objects within the RDO model\r\n" +
			"The object is specified by the label that is applied to it in the RDO model.",
			"model~The RDOSystemManagement object which contains the model.|" +
			"name~The name of the object to retrieve.|" +
			"Returns~The retrieved object.")]
		public static RslvDataObj GetDataObject(RDOSystemManagement model, string name)
		{
			try
			{
				return model.objectsIndexer[name];
			}
			catch (Exception)
			{
				// Every lookup failure, including an unknown name, is reported with the name; the
				// original exception is not attached.
				throw new Exception("Bad data object name '" + name + "'");
			}
		}

		/// <summary>
		/// Get the name corresponding to a specified data object in the RDO file
		/// </summary>
		/// <param name="model">The RDOSystemManagement model</param>
		/// <param name="dataObject">The dataObject to find the name of</param>
		/// <returns>The name or empty string if name not found.</returns>
		[WrkMethodDescriptor("Get the name of the specified object in the RDO system", 
			"ResolveMethod,IFMWFMethod",
			"Get the name of the specified object in the RDO system",
			"model~The RDOSystemManagement object which contains the model.|" +
			"dataObject~The dataObject to search for|" +
			"Returns~The name corresponding to the specified object or an empty string if the object is not present.")]
		public static string GetNameOfDataObject(RDOSystemManagement model, RslvDataObj dataObject)
		{
			return model.objectsIndexer.GetName(dataObject);
		}

		/// <summary>
		/// Check for the presence of the underlying data object in this model.
		/// </summary>
		/// <param name="model">The RDOSystemManagement model</param>
		/// <param name="dataObject">The data object which we'd like to check for</param>
		/// <returns>1 if present, 0 otherwise</returns>
		[WrkMethodDescriptor("Does the RDO system contain the specified data object?", "ResolveMethod,IFMWFMethod",
			"Does the RDO system contain the specified data object?",
			"model~The RDOSystemManagement object which contains the model.|" +
			"dataObject~The dataObject to search for|" +
			"Returns~1 if the object is present in the RDO system, 0 otherwise.")]
		public static int ContainsDataObject(RDOSystemManagement model, RslvDataObj dataObject)
		{
			return model.objectsIndexer.Contains(dataObject) ? 1 : 0;
		}

		/// <summary>
		/// Check for the presence of a data object with a specified name in this model.
		/// </summary>
		/// <param name="model">The RDOSystemManagement model</param>
		/// <param name="name">The name to check for</param>
		/// <returns>1 if present, 0 otherwise</returns>
		[WrkMethodDescriptor("Does the RDO system contain the an object with the specified name?", "ResolveMethod,IFMWFMethod",
			"Does the RDO system contain the an object with the specified name?",
			"model~The RDOSystemManagement object which contains the model.|" +
			"name~The object name to search for|" +
			"Returns~1 if the name is present in the RDO system, 0 otherwise.")]
		public static int ContainsObjectName(RDOSystemManagement model, string name)
		{
			return model.objectsIndexer.Contains(name) ? 1 : 0;
		}

		/// <summary>
		/// Exports the RDO model to disk.
		/// </summary>
		/// <param name="model">The RDOSystemManagement model</param>
		/// <param name="File">The file to export to</param>
		/// <returns>0 once the export has been written</returns>
		[WrkMethodDescriptor("Write system to disk", "ResolveMethod,IFMWFMethod",
			"Exports the RDO system to disk.",
			"model~The RDOSystemManagement object to export.|" +
			"File~The file to which the model should be written.")]
		public static int Export(RDOSystemManagement model, string File)
		{
			// We want to be able to intercept and manipulate our RDO format.
			byte[] serializedRDO = model.rdo.ToByteArray();
			// FileMode.Create overwrites an existing file.
			System.IO.FileStream str = new System.IO.FileStream(File, System.IO.FileMode.Create, System.IO.FileAccess.Write);
			str.Write(serializedRDO, 0, serializedRDO.Length);
			str.Close();
			return 0;
		}

		/// <summary>
		/// Reads the RDO model from disk.
		/// </summary>
		/// <param name="model">The RDOSystemManagement model</param>
		/// <param name="File">The file to read from</param>
		/// <returns>0 if the read succeeded.</returns>
		[WrkMethodDescriptor("Read system from disk", "ResolveMethod,IFMWFMethod",
			"Reads the RDO system from disk.",
			"model~The RDOSystemManagement object to import.|" +
			"File~The file from which the model should be read.")]
		public static int Import(RDOSystemManagement model, string File)
		{
			// We want to be able to intercept and manipulate our RDO format.
			System.IO.FileStream str = new System.IO.FileStream(File, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			byte[] serialisedRDO = new byte[str.Length];
			// A single Read call fills the buffer sized from the stream length.
			str.Read(serialisedRDO, 0, serialisedRDO.Length);
			str.Close();
			// Deserialised items are built with this model's resolve context.
			model.rdo.FromByteArray(serialisedRDO, model.resolveContext);
			return 0;
		}

		#endregion
		#region Wire Methods
		/// <summary>
		/// Remove all data from the RDO system.
		/// </summary>
		/// <param name="model">The model to clear.</param>
		[WrkMethodDescriptor("Remove all data objects from the RDO system", "ResolveMethod,IFMWFMethod",
			"Remove all data objects from the RDO system",
			"model~The RDOSystemManagement object which contains the model.|" +
			"dataObject~The dataObject to remove")]
		public static void RemoveAllDataObjects(RDOSystemManagement model)
		{
			model.rdo.Reset();
		}

		/// <summary>
		/// Remove the item from the RDO system.  The name is specified in the
		/// RDO .rdo file.
		/// </summary>
		/// <param name="model">The RDO system object from which to remove the object</param>
		/// <param name="name">The name assigned to the element to delete.</param>
		/// <returns>1 if the item was removed, 0 otherwise.</returns>
		[WrkMethodDescriptor("Remove the named object from the RDO system", "ResolveMethod,IFMWFMethod",
			"Remove the named object from the RDO system",
			"model~The RDOSystemManagement object which contains the model.|" +
			"name~The object name to remove|" +
			"Returns~1 if the object was removed, 0 otherwise.")]
		public static int RemoveDataObjectByName(RDOSystemManagement model, string name)
		{
			// Returns 0 when no item has this name or when RDOManagement.Remove reports failure.
			RDOItem item = model.objectsIndexer.GetRDOItem(name);
			if (null != item)
			{
				if (model.rdo.Remove(item))
					return 1;
			}
			return 0;
		}

		#endregion

#endregion
	}
}

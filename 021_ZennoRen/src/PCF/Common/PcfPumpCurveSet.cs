using System;
using System.Reflection;
using System.Drawing;
using System.Collections.Generic;
using System.Xml;
//NLib
using ZennoRen.NLib.Common;
//PCF
using ZennoRen.PCF;

namespace ZennoRen.PCF.Common
{
	// -- summary --------------------------
	// Represents a set of calulated and/or source curves based on one speed, one stage number,
	// one or more impellers and diffusers and ONE OPTIONALLY CalcConfigCurveSet-description (Design point, BEP, (individual) Operating point(s).
	//
	// Diplay curves are the same as calculation (base points) cuves unless a different set of display curves is entered by the user.
	// Base points are always kept in base units.
	// Fit curves are USED TO CALCULATE DISPLAY VALUES ONLY. E.g. if head curve breaks then head fit curve can be determined and calculation of flow could then
	// be based on the head fit curve.
	//
	// Same class used for SOURCE data and CALCULATED data.
	// -------------------------------------
	// Used by PcfPumpCharacteristic only.
	// -------------------------------------
    internal class PcfPumpCurveSet : PcfBase, IXmlIO
	{
        public string ImportInfoMixing = "";

		internal double MRedTemp;

		private PcfPumpCharacteristic m_ParentPumpChar;

        private PcfPumpCurveSetType m_CurveSetType;
		private string m_DisplayTitle = "";
		private string m_Description = "";
		private PcfNonDimReference m_NonDimReference = PcfNonDimReference.D2;
        
		private double m_PumpSpeed;
		private int m_StageNumber;		// calculation data (base points) for "flowRate=0" is kept in dataOrigin Internal_ZeroFlowRate

		private double m_FlowBEP;
		private double m_P0P00;
		private double m_PmP00;
		private double m_PerP00;
		private double m_QeQ00;
		private string m_ObjectGuid	= "";

	    private PcfFluidProperties m_CurveSetFluidProperties;
		
        private PcfPumpCurveCollection m_PumpCurves;
		private PcfPumpImpellerCollection	m_PumpImpellers;
		private PcfPumpDiffuserCollection	m_PumpDiffusers;
		//
		private	PcfSourceCurveSetInfoCollection	m_SourceCurveSetInfos;		// not null if conversion from old DEF file
		private	PcfPumpCurveSetCalcParams		m_CurveSetCalcParams;		// not null if conversion from old DEF file

		private PcfCalcConfigCurveSet	m_TempCalcConfigCurveSet;	// defines a set of several PumpCurveSets (design point set, bep set, operting point set)

        private PcfPumpCurveSet         m_TempSourceCurveSetBU;

		private double					m_PhiFactor;		// non-dimensioned factor phi (see PcfPumpCurveSet.GetNonDimFactor())
		private double					m_PsiFactor;		// non-dimensioned factor psi
		private double					m_LambdaFactor;		// non-dimensioned factor lambda
		private double					m_CavitFactor;		// non-dimensioned factor npsh

		private Color		m_ShadowColor = Color.LightGray;
		private bool		m_IsShadowed;



		public PcfPumpCurveSet (PcfPumpCurveSetType curveSetType, PcfPumpCharacteristic parentPumpChar)
		{
			this.m_PumpCurves = new PcfPumpCurveCollection(this);
			this.m_PumpImpellers = new PcfPumpImpellerCollection();
			this.m_PumpDiffusers = new PcfPumpDiffuserCollection();
			this.CurveSetType = curveSetType;
			this.m_ParentPumpChar = parentPumpChar;
		}

		public PcfPumpCharacteristic ParentPumpChar
		{
			get	{	return this.m_ParentPumpChar;	}
			set
			{
				// Assigning the same parent again must return early. Otherwise the set would be
				// removed from the collection it still belongs to.
				if (object.ReferenceEquals(this.m_ParentPumpChar, value))
					return;

				// remove from previous parent (if exists)
				if (this.m_ParentPumpChar != null)
					this.m_ParentPumpChar.CharCurveSets.Remove( /* position of Remove method ok */	this);

				this.m_ParentPumpChar = value;
			}
		}
		public bool IsParentPumpChar
		{
			get { return this.m_ParentPumpChar != null; }
		}

		// -- summary --------------------------
		// Parent to NULL. CAUTION ! Do not call from frames controls using CurveSet objects from memory.
		// ----------------------------------------------
		public void ClearParent()
		{ this.m_ParentPumpChar = null; }

		// -- summary --------------------------
		// Parent PumpChar CollectionIndex is 0-based.
		// Curve set displayed as Curve set 1 is CollectionIndex = 0
		// Returns -1 if a CurveSet is not part of a collection.
		// ----------------------------------------
		public int CollectionIndex
		{
			get
			{
				switch (this.CurveSetType)
				{
					case PcfPumpCurveSetType.SourcePumpCurveSet:
					case PcfPumpCurveSetType.CalculatedPumpCurveSet:
						// Only source and calculated sets take a position in the parent's
						// collection. Any other type reports -1, and so does a set without a
						// parent.
						if (this.m_ParentPumpChar == null)
							return -1;
						return this.m_ParentPumpChar.CharCurveSets.IndexOf(this);
					default: return -1;
				}
			}
		}

		// -- summary --------------------------
		// Readonly, correlates with CollectionIndex + 1.
		// ----------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Number of CurveSet (do not confuse with 0-based collection index)", OldVarNameVB = "SetC.SetCIndx")]
		public int CurveSetNo
		{
			get { return this.CollectionIndex + 1; }
		}

		public override string ToString()
		{
			return this.ObjectName;
		}

		public override string ObjectName
		{
			get
			{
				if (this.CurveSetType == PcfPumpCurveSetType.SourcePumpCurveSet)
				{
					return String.Format("Curve Set {0}", CurveSetNo);
				}
				else if (this.CurveSetType == PcfPumpCurveSetType.CalculatedPumpCurveSet)
				{
					return String.Format("Curve Set {0} ({1}rpm, D2Exec={2}m)",
						this.CurveSetNo, this.PumpSpeed.ToString("#0"), D2ExecBU.ToString("0.####"));
				}
				else
				{
					return EnumLib.GetDisplayText(this.CurveSetType);
				}

			}
		}

		// -- summary --------------------------
		// Category, e.g. used to render colors in DataTreeView.
		// ------------------------------------------
		public override PcfObjectCategory ObjectCategory
		{
			get { return GetObjectCategory(this.CurveSetType); }
		}

		// -- summary --------------------------
		// Create and return PcfObjectIdentity object of the PumpCurveSet object.<NL>
		// DataProvider is empty, must be set by caller.
		// ---------------------------------------
		public override PcfObjectIdentity GetObjectIdentity()
		{
			return new PcfObjectIdentity(this.ObjectCategory, this.CurveSetType, this.CollectionIndex);
		}

		// -- summary --------------------------
		// Create a PcfDataTreeNode for the PcfPumpCurveSet object.<NL></NL>
		// Data items are optionally included:<NL>
		// The method adds child nodes for all PcfPumpCurveSet properties that are decorated by attributes PcfDataItemAttribute and/or PcfDataTreeNodeAttribute.<NL>
		// Use optional parameter treeNodeName for generic name such as "Pump Curves", "PumpCurve:Basic Points", "PumpCurve:Raw User Points", "PumpCurve:Fit User Points",
		// "Applied Viscosity Correction", "Applied Scaling", etc.<NL>
		// -------------------------------------------------
		public override PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems)
		{
			PcfDataTreeNode dataTreeNode = new PcfDataTreeNode(treeNodeName);
			dataTreeNode.ObjectKey	= this.Key;
			dataTreeNode.ObjectCategory = this.ObjectCategory;
			dataTreeNode.ObjectIdentity = this.GetObjectIdentity();

			PropertyInfo[] objPropInfo = this.GetType().GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);

			foreach (PropertyInfo propInfo in objPropInfo)
			{
				// -- PcfDataItem: Add data item attribute is defined ! ------------
				if (includeDataItems && Attribute.IsDefined(propInfo, typeof(PcfDataItemAttribute)))
				{
					object[] attribs = propInfo.GetCustomAttributes(typeof(PcfDataItemAttribute), false);
					PcfDataItemAttribute dataItemAttrib = (PcfDataItemAttribute)attribs[0];

                    // Add a CurveSet-DataItem only for Calculated server data or for local data. For SOURCE-DataItems no longer required !
                    bool addCurveSetDataItem = false;
                    // Data items of the CurveSet group are added only for calculated sets. Source
                    // sets get nodes and child nodes but no CurveSet data items.
                    if (dataItemAttrib.DataItemGroup == PcfDataItemGroup.CurveSet)
                        addCurveSetDataItem = (this.CurveSetType == PcfPumpCurveSetType.CalculatedPumpCurveSet);

                    if (addCurveSetDataItem)
                    {
                        // General
                        PcfDataItem dataItem = new PcfDataItem(ReflectionLib.GetMemberValue(this, propInfo), propInfo.Name, dataItemAttrib);
				        dataItem.ObjectIdentity = dataTreeNode.ObjectIdentity;
				        dataTreeNode.DataItems.Add(dataItem);
                    }
                }

				// -- PcfDataTreeNode: CreateDataTreeNode is defined (create new mode node) ------
				if (Attribute.IsDefined(propInfo, typeof(PcfDataTreeNodeAttribute)))
				{
				    PcfDataTreeNode childDataTreeNode = this.ProcessChildDataTreeNode(propInfo, dataTreeNode, includeDataItems);
				    if (childDataTreeNode != null)
				    {
				        // Bei PcfFluidProperties den ObjId (source InletFluidProperties and CurveSetFluidProperties share same ObjId) ersetzen durch ObjId von CurveSet, sodass man
				        // beim Anwaehlen einer Item NUR das CurveSet-Curves findet.
				        if (propInfo.PropertyType.Equals(typeof (PcfFluidProperties)))
				        {
				            PcfObjectIdentity curveSetObjId = this.GetObjectIdentity();
				            foreach (PcfDataItem dataItem in childDataTreeNode.DataItems)
				                dataItem.ObjectIdentity = curveSetObjId;
				        }
				    }
				}
			}
			return dataTreeNode;
		}



		//--------------- Serialized persistent values --------------------
		//
		/// <summary>Pump curve type.</summary>
		[Persist()]	
		public PcfPumpCurveSetType CurveSetType
		{
			get { return this.m_CurveSetType; }
			set	{ this.m_CurveSetType = value; }
		}

		/// <summary>Diplay title for LongName display text in tree/list boxes.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Display Title", OldVarNameVB = "SetC.LongName")]
		[Persist()]	
		public string DisplayTitle
		{
			get { return this.m_DisplayTitle; }
			set	{ this.m_DisplayTitle = value; }
		}

		/// <summary>Displa title for LongName display text in tree/list boxes as well as for title blocks.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Description")]
		[Persist()]	
		public string Description
		{
			get { return this.m_Description; }
			set	{ this.m_Description = value; }
		}


		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Reference Impeller Diameter, used for non-dimensioned curves and calculations", OldVarNameVB = "SetC.BasicDiam")]
		[Persist(IsXmlAttribute = true)]
		public PcfNonDimReference NonDimReference
		{
			get	{ return this.m_NonDimReference; }
			set	{ this.m_NonDimReference = value; }
		}

		/// <summary>Pump speed.<NL>
		/// On init value, used for BasePoints, RawUserPoints and FitUserPoints.<NL>
		/// Plus used for simple loading DataProcessors that do not create a CurveSet origin.<NL>
		/// Default display unit: rpm (no unit conversion required).</summary>
		[Persist(IsXmlAttribute = true)]
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Pump Speed, used for all curves of this CurveSet", UnitGroupNameKey = "PumpSpeed", OldVarNameVB = "SetC.Speed")]
		public double PumpSpeed
		{
			get { return this.m_PumpSpeed; }
			set	{ this.m_PumpSpeed = value; }
		}

		/// <summary>Stage number.<NL>
		/// On init value, used for BasePoints, RawUserPoints and FitUserPoints.<NL>
		/// Plus used for simple loading DataProcessors that do not cerate a CurveSet origin.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Stage Number, used for all curves of this CurveSet", OldVarNameVB = "SetC.Zst")]
		[Persist(IsXmlAttribute = true)]
		public int StageNumber
		{
			get { return this.m_StageNumber;	}
			set	{ this.m_StageNumber = value; }
		}

		/// <summary>Pump flow rate in display units.<NL>
		/// On init flowBEP value, used for BasePoints, RawUserPoints and FitUserPoints.<NL>
		/// Plus used for simple loading DataProcessors that do not cerate curveSet origin.<NL>
		/// Default display unit: m3h (no unit conversion required).</summary>
		[Persist()]
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Pump Flow at BEP", UnitGroupNameKey = "PumpFlow", OldVarNameVB = "SetC.FLOW00")]
		public double FlowBEP
		{
			get
			{
				// The stored value is only a cache. While it is zero or negative, each read looks
				// up the X value of the BEP specific point, trying the head curve first and then
				// the efficiency curve. If no BEP point exists the lookup returns 0, so the
				// property stays 0 and the lookup runs again on every read.
				if (this.m_FlowBEP <= 0)
					this.m_FlowBEP = this.pGetSpecificPoint_XValue( false, PcfPumpPointType.BEP, PcfPumpCurveType.Head, PcfPumpCurveType.Eta);
				return this.m_FlowBEP;
			}
			set { this.m_FlowBEP = value; }
		}


		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", ValueRound = -3)]
		[Persist()]
		public double P0P00
		{
			get { return this.m_P0P00; }
			set { this.m_P0P00 = value; }
		}

		[Persist()]
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", ValueRound = -5)]
		public double PmP00
		{
			get { return this.m_PmP00; }
			set { this.m_PmP00 = value; }
		}

		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", ValueRound = -5)]
		[Persist()]
		public double PerP00
		{
			get { return this.m_PerP00; }
			set { this.m_PerP00 = value; }
		}

		[Persist()]
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", ValueRound = -5)]
		public double QeQ00
		{
			get { return this.m_QeQ00; }
			set { this.m_QeQ00 = value; }
		}

		[Persist()]
		public string ObjectGuid
		{
			get
			{
				// The GUID is created lazily on first read and kept from then on. A value loaded
				// from XML through the setter is never replaced, so identity survives a save and
				// load.
				if (this.m_ObjectGuid.Length == 0)
					this.m_ObjectGuid = Guid.NewGuid().ToString();
				return this.m_ObjectGuid;
			}
			set { this.m_ObjectGuid = value; }
		}


		[PcfDataTreeNode("Fluid Properties (Curve Set)")]
		public PcfFluidProperties CurveSetFluidProperties
		{
			get { return this.m_CurveSetFluidProperties; }
		}

		/// <summary>Set fluid properties on CurveSet level (these may differ from InletFluidProperties).</summary>
		public void SetCurveSetFluidProperties(PcfFluidProperties curveSetFluidProperties)
		{
			this.m_CurveSetFluidProperties = curveSetFluidProperties;
		}

        [PcfDataTreeNode]
        public PcfPumpCurveCollection PumpCurves
        {
            get { return this.m_PumpCurves; }
        }

		[PcfDataTreeNode]
		public PcfPumpImpellerCollection PumpImpellers
		{
			get { return this.m_PumpImpellers; }
		}

		/// <summary>Assign a complete pumpImpellers collection. CAUTION: Must not be NULL !<NL>
		/// This also means you cannot assign an empty pumpImpellers collection.</summary>
		public void SetPumpImpellers(PcfPumpImpellerCollection pumpImpellers)
		{
			// crash expected if pumpImpellers == null or no stage included
			if (pumpImpellers == null || pumpImpellers.Count == 0)
			{
				string memberFullName = ReflectionLib.GetMethodFullName(1, 
					"Setting PumpImpellers to null or setting a PumpImpellers collection without impellers is not allowed by software design."
					);
				throw new PcfPumpException(memberFullName);
			}

			this.m_PumpImpellers = pumpImpellers;
		}

		[PcfDataTreeNode]
		public PcfPumpDiffuserCollection PumpDiffusers
		{
			get { return this.m_PumpDiffusers; }
		}

		public PcfSourceCurveSetInfoCollection SourceCurveSetInfos
		{
			get	{ return this.m_SourceCurveSetInfos;	}
			set	{ this.m_SourceCurveSetInfos = value;	}
		}

		public PcfPumpCurveSetCalcParams CurveSetCalcParams
		{
			get	{ return this.m_CurveSetCalcParams; }
			set	{ this.m_CurveSetCalcParams = value; }
		}

		public PcfCalcConfigCurveSet TempCalcConfigCurveSet
		{
			get	{ return this.m_TempCalcConfigCurveSet; }
			set	{ this.m_TempCalcConfigCurveSet = value; }
		}
		public PcfCalcConfigCurveSetType TempCalcConfigCurveSetType
		{
			get
			{
				if (this.m_TempCalcConfigCurveSet == null)
					return PcfCalcConfigCurveSetType.None;
				return this.m_TempCalcConfigCurveSet.CalcConfigCurveSetType;
			}
		}

		/// <summary>Temporary source CurveSet (BU) of ONE of the CalcBase-CurveSet(s).<NL>
		/// Used to store a previous source CurveSet temporary with CALCULATED GENERATED data.<NL>
		/// This is required by PcfPumpCalcBase.BuildGroups() to assign curve sets origin.<NL>
		/// Not Serialized.</summary>
		public PcfPumpCurveSet TempSourceCurveSetBU
		{
		    get
		    {
                // Reading this without assigning it first throws instead of returning null.
                // Callers must set it before PcfPumpCalcBase grouping reads it.
                if (this.m_TempSourceCurveSetBU == null)
                    throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "No temporary source CurveSet in base-units defined for CurveSet = {0}.", this.ObjectName));
		        return this.m_TempSourceCurveSetBU;
		    }
		    set	{ this.m_TempSourceCurveSetBU = value; }
		}


		// -- summary --------------------------
		// Is True if the unit configuration of the parent PumpChar uses non-dimensioned hydraulic unit settings.
		// ----------------------------------------------
		public bool IsNonDimHydraulicUnitSettings
		{
			get
			{
				if (!this.IsParentPumpChar)
					return false;

				if (this.ParentPumpChar.UnitConfigPumpChar.IsNonDimHydraulicUnitSettings)
					return true;
				return false;
			}
		}

		public void ClearAll()
		{
			this.PumpCurves.Clear();
			this.PumpImpellers.Clear();
			this.PumpDiffusers.Clear();
			SourceCurveSetInfos = null;
			this.CurveSetCalcParams = null;
		}

		// -- summary --------------------------
		// Creates a deep clone of the complete object graph.<NL>
		// All internal object references are cloned.<NL>
		// ----------------------------------------------
		public PcfPumpCurveSet CloneObjectGraph()
		{
			// Serializieren/Deserializieren
			string stream = XmlLib.ToSerializedXmlString(this, "CurveSet", "UTF-16", "0");
			// The None type is a placeholder. CurveSetType is persisted and is overwritten when
			// the XML is read back.
			PcfPumpCurveSet obj = new PcfPumpCurveSet(PcfPumpCurveSetType.None, null);
			XmlLib.FromSerializedXmlString(obj, stream);
			return obj;
		}

		/// <summary>Find PumpCurve of requested curveType (all dataOrigins). Returns value NULL if no PumpCurve found.</summary>
		public PcfPumpCurve FindPumpCurve(PcfPumpCurveType curveType)
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (pumpCurve.CurveType == curveType)
					return pumpCurve;
			return null;
		}

		/// <summary>Find collectionIndex-th (start with 0) PumpCurve of requested curveType and any dataOrigin. Returns null if not found.</summary>
		public PcfPumpCurve FindPumpCurve(PcfPumpCurveType curveType, int collectionIndex)
		{
			// collectionIndex is the position in the whole PumpCurves collection, not the n-th
			// curve of this type. The method returns the curve at that position only if that curve
			// also has the requested type.
			for (int i = 0; i < this.PumpCurves.Count; i++)
				if (this.PumpCurves[i].CurveType == curveType && i == collectionIndex)
					return this.PumpCurves[i];
			return null;
		}

		/// <summary>Find PumpCurve of requested curveType and out of passed pumpCurveDataOrigin. Returns value NULL if no PumpCurve found.</summary>
		public PcfPumpCurve FindPumpCurve(PcfPumpCurveType curveType, params PcfPumpDataOrigin[] dataOrigins)
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (pumpCurve.CurveType == curveType && Array.IndexOf(dataOrigins, pumpCurve.DataOrigin) >= 0)
					return pumpCurve;
			return null;
		}

		/// <summary>Find PumpCurve of any of the passed curveTypes (any dataOrigin). Returns value NULL if no PumpCurve found.</summary>
		public PcfPumpCurve FindPumpCurve(params PcfPumpCurveType[] curveTypes)
		{
			// The order of curveTypes does not set priority here. The first curve in collection
			// order whose type is in the list wins.
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (Array.IndexOf(curveTypes, pumpCurve.CurveType) >= 0)
					return pumpCurve;
			return null;
		}


		/// <summary>Returns a list of pump curves out of a collection of cuveTypes (any dataOrigin). Returns an empty list if not found.</summary>
		public List<PcfPumpCurve> FindPumpCurves(params PcfPumpCurveType[] curveTypes)
		{
			List<PcfPumpCurve> pumpCurveList = new List<PcfPumpCurve>();
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (Array.IndexOf(curveTypes, pumpCurve.CurveType) >= 0)
					pumpCurveList.Add(pumpCurve);
			return pumpCurveList;
		}


		/// <summary>Returns a list of pump curves out of passed dataOrigin and curveType(s).<NL>
		/// If no curveType is passed the method will return computed curves of any curveType.<NL>
		/// Returns an empty list if not found.</summary>
		public List<PcfPumpCurve> FindPumpCurves(PcfPumpDataOrigin dataOrigin, params PcfPumpCurveType[] curveTypes)
		{
			List<PcfPumpCurve> pumpCurveList = new List<PcfPumpCurve>();
			bool isFound;
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
			{
				// With no curve types given, every curve of the data origin matches. This differs
				// from the group overload, where an empty list matches nothing.
				if (curveTypes.Length > 0)
				{
					isFound = (pumpCurve.DataOrigin == dataOrigin &&
						Array.IndexOf(curveTypes, pumpCurve.CurveType) >= 0);
				}
				else
				{
					isFound = (pumpCurve.DataOrigin == dataOrigin);
				}

				if (isFound)
					pumpCurveList.Add(pumpCurve);
			}
			return pumpCurveList;
		}

		/// <summary>Returns a list of PumpCurves with CURVE GROUP type/group that is part of passed curveGroup collection.<NL>
		/// If passed list is empty then no pump curve is matched. Returns an empty list if not found.</summary>
		public List<PcfPumpCurve> FindPumpCurves(params PcfPumpCurveGroup[] curveGroups)
		{
			List<PcfPumpCurve> pumpCurveList = new List<PcfPumpCurve>();
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (Array.IndexOf(curveGroups, pumpCurve.CurveGroup) >= 0)
					pumpCurveList.Add(pumpCurve);
			return pumpCurveList;
		}

		/// <summary>Use this method e.g. to find static lift or gross head PumpCurves by using objectLink property of a system head.</summary>
		public PcfPumpCurve FindPumpCurve_ByObjectLink(PcfObjectLink objectLink)
		{
			if (objectLink != null)
			{
				if (objectLink.LinkType == PcfObjectLinkType.PumpCurve)
				{
					foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
						if (pumpCurve.GetObjectIdentity().IsEquivalent(objectLink))
							return pumpCurve;
				}
			}
			return null;
		}

		/// <summary>Find a specificPoint using passed objectLink. If nothing is found the method returns null.<NL>
		/// Alternatively use method pumpCurve.FindSpecificPoint_ByObjectLink() if pumpCurve not yet known.</summary>
		public PcfPumpSpecificPoint FindPumpCurveSpecificPoint_ByObjectLink(PcfObjectLink objectLink)
		{
			if (objectLink != null)
			{
				if (objectLink.LinkType == PcfObjectLinkType.PumpCurveSpecificPoint)
				{
					foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
						foreach (PcfPumpSpecificPoint pumpSpecificPoint in pumpCurve.SpecificPoints)
							if (pumpSpecificPoint.GetObjectIdentity().IsEquivalent(objectLink))
								return pumpSpecificPoint;
				}
			}
			return null;
		}

		/// <summary>Find the first occurence of a XY curve in pump curves of fomatStyle.<NL>
		/// NOTE: Xmin and Xmax of pumpCurves may differ => Xmin and Xmax of each returned XYCurve*Vaues4Display_BU in NPumpLib:PumpCurveSet.GetHeadOrTakeoffHeadCurveXYValues4Display_BU()</summary>
		public XYCurve FindXYCurve(PcfPumpCurveType curveType, PcfPumpDataOrigin dataOrigin, FormatStyle formatStyle)
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (pumpCurve.CurveType == curveType && pumpCurve.DataOrigin == dataOrigin)
					foreach (XYCurve curve in pumpCurve.XYCurves)
						if (curve.FormatStyle == formatStyle)
							return curve;
			return null;
		}

		/// <summary>Find XY curves with passed formatStyle and dataOrigin (NOTE: single dataOrigin only !)
		/// for all passed curveTypes.<NL>
		/// Does NOT add a NULL-object if XYCurve is not found.<NL>
		/// Return an empty list if none found.</summary>
		public List<XYCurve> FindXYCurves(PcfPumpDataOrigin dataOrigin, FormatStyle formatStyle, params PcfPumpCurveType[] curveTypes)
		{
			List<XYCurve> xyCurveList = new List<XYCurve>();
			XYCurve xyCurve;
			
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (pumpCurve.DataOrigin == dataOrigin && Array.IndexOf(curveTypes, pumpCurve.CurveType) >= 0)
					foreach (XYCurve curve in pumpCurve.XYCurves)
						if (curve.FormatStyle == formatStyle)
						{
							xyCurve = curve;
							xyCurveList.Add(xyCurve);
							// Only the first XY curve with the format style is taken from each
							// pump curve, so the list holds at most one entry per pump curve.
							break;
						}
			return xyCurveList;
		}



		// -- summary --------------------------
		// Returns true if contains any pump curve of type curveType.
		// ----------------------------------------------
		public bool ContainsPumpCurveType(PcfPumpCurveType curveType)
		{ return (this.FindPumpCurve(curveType) != null); }
		// -- summary --------------------------
		// Returns true if contains any pump curve of type curveType and dataOrigin.
		// ----------------------------------------------
		public bool ContainsPumpCurveType(PcfPumpCurveType curveType, PcfPumpDataOrigin dataOrigin)
		{ return (this.FindPumpCurve(curveType, dataOrigin) != null); }

		// -- summary --------------------------
		// Returns true if any curve of the group is found.
		// ----------------------------------------------
		public bool ContainsPumpCurveGroup(PcfPumpCurveGroup curveGroup)
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (pumpCurve.CurveGroup == curveGroup)
					return true;
			return false;
		}

		// -- summary --------------------------
		// Number of curves of the above type found in curve collection.
		// ----------------------------------------------
		public int CurveCount(PcfPumpCurveType curveType)
		{
			int count = 0;
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (pumpCurve.CurveType == curveType)
					count += 1;
			return count;
		}

		// -- summary --------------------------
		// Number of curves of the above curve group (ONE TYPE ONLY !) found in curve collection.
		// ----------------------------------------------
		public int CurveCount(PcfPumpCurveGroup curveGroup)
		{
			int count = 0;
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (pumpCurve.CurveGroup == curveGroup)
					count += 1;
			return count;
		}

		// -- summary --------------------------
		// NOTE: OPERATING POINTS MAKE UP A SEPARATE SET FROM DESIGN POINTS !<NL>
		// Return TRUE if is a pure Design Point CurveSet.<NL>
		//
		// Used in CurveSet definition dialog.
		// ------------------------------------------------
		public bool IsDesignPointCurveSet
		{
		    get
		    {
		        // When a calc-config set is attached, its type decides. Otherwise the method falls
		        // back to looking for a design specific point on the head curve, or on the
		        // efficiency curve if there is no head curve.
		        if (this.TempCalcConfigCurveSet != null)
		            return this.TempCalcConfigCurveSet.CalcConfigCurveSetType == PcfCalcConfigCurveSetType.DesignPoint;
		        return this.ContainsDesignPoint();
		    }
		}
	    private bool ContainsDesignPoint()
		{
			PcfPumpCurve curve = this.HeadPumpCurve;
			if (curve == null)
				curve = this.EtaPumpCurve;
			if (curve == null)
				return false;
			return (curve.ContainsSpecificPoint(PcfPumpPointType.Design));
		}


		// -- summary --------------------------
		// Delete all PumpCurves of passed curveType(s)
		// ----------------------------------------------
		public bool DeletePumpCurves(params PcfPumpCurveType[] curveTypes)
		{
			bool isDeleted = false;
			// The matches are gathered into a separate list first, because removing from
			// PumpCurves while enumerating it would break the foreach.
			List<PcfPumpCurve> pumpCurveList = this.FindPumpCurves(curveTypes);
			foreach (PcfPumpCurve pumpCurve in pumpCurveList)
			{
				this.PumpCurves.Remove(/* methodlocation in order to access Remove method */ pumpCurve);
				isDeleted = true;
			}
			return isDeleted;
		}

		// -- summary --------------------------
		// Delete all PumpCurves of passed curveType(s) AND dataOrigin.
		// ----------------------------------------------
		public bool DeletePumpCurves(PcfPumpDataOrigin dataOrigin, params PcfPumpCurveType[] curveTypes)
		{
			bool isDeleted = false;
			List<PcfPumpCurve> pumpCurveList = this.FindPumpCurves(dataOrigin, curveTypes);
			foreach (PcfPumpCurve pumpCurve in pumpCurveList)
			{
				this.PumpCurves.Remove(/* methodlocation in order to access Remove method */ pumpCurve);
				isDeleted = true;
			}
			return isDeleted;
		}

		// -- summary --------------------------
		// Delete all PumpCurves of passed curveGroup type(s).<NL>
		// If passed list is empty then no pump curve is matched.
		// ----------------------------------------------
		public bool DeletePumpCurves(params PcfPumpCurveGroup[] curveGroups)
		{
			bool isDeleted = false;
			List<PcfPumpCurve> pumpCurveList = this.FindPumpCurves(curveGroups);
			foreach (PcfPumpCurve pumpCurve in pumpCurveList)
			{
				this.PumpCurves.Remove(/* methodlocation in order to access Remove method */ pumpCurve);
				isDeleted = true;
			}
			return isDeleted;
		}

		// -- summary --------------------------
		// Delete all PumpCurves of passed curveGroup type(s) BUT EXCLUDE the pump curves that are defined by passed curveTypesToKeep.
		// ----------------------------------------------
		public bool DeletePumpCurves(PcfPumpCurveType[] curveTypesToKeep, params PcfPumpCurveGroup[] curveGroups)
		{
			bool isDeleted = false;
			List<PcfPumpCurve> pumpCurveList = this.FindPumpCurves(curveGroups);
			foreach (PcfPumpCurve pumpCurve in pumpCurveList)
			{
				// Curves of the listed groups are removed unless their type appears in
				// curveTypesToKeep.
				if (Array.IndexOf(curveTypesToKeep, pumpCurve.CurveType) < 0)
				{
					this.PumpCurves.Remove(/* methodlocation in order to access Remove method */ pumpCurve);
					isDeleted = true;
				}
			}
			return isDeleted;
		}

		// -- summary --------------------------
		// Delete all PumpCurves EXCEPT those listes in the passed curveTypesToKeep.<NL>
		// Used for conversion only.
		// ----------------------------------------------
		public bool DeleteOtherPumpCurves(PcfPumpCurveType[] curveTypesToKeep)
		{
			List<PcfPumpCurve> pumpCurveList = new List<PcfPumpCurve>();
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (Array.IndexOf(curveTypesToKeep, pumpCurve.CurveType) < 0)
					pumpCurveList.Add(pumpCurve);
			if (pumpCurveList.Count > 0)
			{
				foreach (PcfPumpCurve pumpCurve in pumpCurveList)
					this.PumpCurves.Remove(/* methodlocation in order to access Remove method */ pumpCurve);
				return true;
			}
			return false;
		}


		// -- summary --------------------------
		// Delete all virtual PumpCurves.<NL>
		// Used after conversion in order to remove internal configurations such as non-dim settings for plots.
		// ----------------------------------------------
		public void DeleteVirtualPumpCurves()
		{
			// Virtual curves are collected first and removed afterwards, for the same enumeration
			// reason as the delete methods above.
			List<PcfPumpCurve> pumpCurveList = new List<PcfPumpCurve>();
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (pumpCurve.IsVirtual)
					pumpCurveList.Add(pumpCurve);
			foreach (PcfPumpCurve pumpCurve in pumpCurveList)
				this.PumpCurves.Remove(/* methodlocation in order to access Remove method */ pumpCurve);
		}


		// -- summary --------------------------
		// Calculate flowBEP from efficiency curve PEAK (= parabolic fit peak).<NL>
		// Returns TRUE if successful, FALSE if not successful.<NL>
		// If successful sets calculated flow BEP in flowBEP.<NL>
		// Used by NPumpLib (server), NSelectLib (client) as well as NavigatorLib (client).
		// -------------------------------------------
		public bool CalcFlowBEPfromEtaCurve(bool useFitCurve, ref double flowBEP)
		{
			PcfPumpCurve pumpCurve = this.EtaPumpCurve;
			if (pumpCurve != null)
			{
				double xVal = 0;
				double yVal = 0;
				// With useFitCurve the parabolic fit curve is used instead of the raw points, so
				// the two choices can give different peaks.
				XYCurve curve = useFitCurve ? pumpCurve.CurveFitting.XYFitCurve : pumpCurve.XYCurve;
				// PeakExists is checked first. GetPeak is only asked for the peak when the curve
				// reports one, and flowBEP is left untouched on failure.
				if (curve.PeakExists && curve.GetPeak(ref xVal, ref yVal))
				{
					flowBEP = xVal;
					return true;
				}
			}
			return false;
		}

		// -- summary --------------------------
		/// <summary>Returns flowRateBEP in base units (m3/s). Returns 0 if not defined.</summary>
		// ----------------------------------------
		public double FlowBEPBU
		{
			get
			{
				// Without a parent there is no flow unit to convert from, so the result is 0
				// rather than an unconverted value.
				Unit unit = this.IsParentPumpChar ? this.ParentPumpChar.UnitConfigPumpChar.UnitSettingPumpFlow.Unit : null;
				if (unit == null)
					return 0;
				if (!unit.IsNonDim)
					return this.FlowBEP / unit.BaseUnitFact;
				else
					return this.FlowBEP * this.GetNonDimFactor(UnitGroupName.PumpFlow);
			}
		}

		// -- summary --------------------------
		// Calculate Head at design point.<NL>
		// Head at design point is derived from given design point flow (which is parameter of the method) and head-flow curve.<NL>
		// In display units.
		// -------------------------------------------
		public double CalcHeadDesignPoint(double flowDesignPoint)
		{
			PcfPumpCurve headPumpCurve = this.HeadPumpCurve;
			if (headPumpCurve != null)
			{
				double yVal = 0;
				// The interpolation is done on the raw head XY curve in display units. The result
				// is 0 when there is no head curve or no value can be found at that flow.
				if (headPumpCurve.XYCurve.CalcYVal(flowDesignPoint, true, ref yVal))
					return yVal;
			}
			return 0;
		}

		/// <summary>Pump head at BEP, returns value 0 if not defined.<NL>Default display unit: m.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Pump Head at BEP", UnitGroupNameKey = "PumpHead", OldVarNameVB = "SetC.HEAD00")]
		public double HeadBEP
		{ get { return this.pGetSpecificPoint_YValue(false, PcfPumpPointType.BEP, PcfPumpCurveType.Head); } }

		public double HeadBEPBU
		{ get { return this.pGetSpecificPoint_YValue(true, PcfPumpPointType.BEP, PcfPumpCurveType.Head); } }
		public double HeadBEPBU_PerStage
		{
			get
			{
				// A stage number of zero or less throws. It does not return 0 as the other BEP
				// getters do.
				if (this.StageNumber > 0)
					return (this.HeadBEPBU / this.StageNumber);

                string memberFullName = ReflectionLib.GetMethodFullName(1, "StageNumber = 0 for CurveSet = {0}.", this.ObjectName);
                throw new PcfPumpException(memberFullName);
			}
		}

		/// <summary>Efficiency at BEP, returns value 0 if not defined.<NL>Default display unit: %.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Pump Efficiency at BEP", UnitGroupNameKey = "PumpEfficiency")]
		public double EtaBEP
		{ get {	return this.pGetSpecificPoint_YValue(false, PcfPumpPointType.BEP, PcfPumpCurveType.Eta); } }
		public double EtaBEPBU
		{ get { return this.pGetSpecificPoint_YValue(true, PcfPumpPointType.BEP, PcfPumpCurveType.Eta); } }

		/// <summary>Pump power at BEP, returns value 0 if not defined.<NL>Default display unit: kW.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Pump Power at BEP", UnitGroupNameKey = "PumpPower")]
		public double PowerBEP
		{ get { return this.pGetSpecificPoint_YValue(false, PcfPumpPointType.BEP, PcfPumpCurveType.Power); } }
		public double PowerBEPBU
		{ get { return this.pGetSpecificPoint_YValue(true, PcfPumpPointType.BEP, PcfPumpCurveType.Power); } }

		/// <summary>Required NPSH 3% at BEP, returns value 0 if not defined<NL>Default display unit: m.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Pump NPSH 3% at BEP", UnitGroupNameKey = "PumpNpsh")]
		public double Npsh3BEP
		{ get { return this.pGetSpecificPoint_YValue(false, PcfPumpPointType.BEP, PcfPumpCurveType.Npsh3); } }
		public double Npsh3BEPBU
		{ get { return this.pGetSpecificPoint_YValue(true, PcfPumpPointType.BEP, PcfPumpCurveType.Npsh3); } }


		/// <summary>Nq at BEP (see proposed value for NqObjective referred to Watson and Janicki),<NL>
		/// calculated using NPSH 3%-ImpellerStreamCount.<NL>
		/// Result returned depends on display unit settings: Displayed as Nq or NS or NQMetric.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Pump Specific Speed at BEP (European method with flow of 1 impeller stream)",
			UnitGroupNameKey = "PumpSpecificSpeed", OldVarNameVB = "SetC.NQ00")]
		public double NqBEP
		{
			get
			{
				int npshIS = this.NpshImpellerStreamCount;
				double flow = this.FlowBEPBU;
				double head = this.HeadBEPBU;
				// Nq is only computed when stream count, stage number, flow and head are all
				// positive. Otherwise it is 0, and the US and derived values become 0 as well.
				if (npshIS > 0 && this.StageNumber > 0 && flow > 0 && head > 0)
				{
				    // A parallel count of 0 or less is treated as 1, so flow is never divided by
				    // zero here.
				    int parallelPumpNumber = (this.ParallelPumpNumber > 0) ? this.ParallelPumpNumber : 1;
					// The flow is taken per impeller stream and per parallel pump, and the head
					// per stage. For example 1450 rpm, 0.1 m3/s, one stream, one pump and 50 m
					// over one stage gives 1450 · √0.1 / 50^0.75 ≈ 1450 · 0.316 / 18.8 ≈ 24.4.
					return this.PumpSpeed * Math.Sqrt(MathLib.Div(flow, npshIS * parallelPumpNumber)) / Math.Pow(MathLib.Div(head, this.StageNumber), 0.75);
				}
				return 0;
			}
		}
		/// <summary>Nqs at BEP (US units), calculated using NPSH 3%-ImpellerStreamCount.<NL>Returns 0 if not calculated.<NL>
		/// Focus on head US units !</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Pump Specific Speed at BEP (US method with flow of pump, independet of number of impeller streams)",
			UnitGroupNameKey = "PumpSpecificSpeedUS", OldVarNameVB = "SetC.NS00")]
		public double NsUSBEP
		{ get { return this.NqBEP * 51.68 * Math.Sqrt(this.NpshImpellerStreamCount); } }

		/// <summary>Nss at BEP and NPSHRequired3% (European units).<NL>
		/// calculated using NPSH 3%-ImpellerStreamCount.<NL>Returns 0 if not calculated.<NL>
		/// Used instead of NqBEP if display units are set to US (values displayed are then Nss and NssUS).</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Pump Suction Specific Speed at BEP and NPSH 3% (European method)", OldVarNameVB = "SetC.NSS00")]
		public double NssBEP
		{
			get
			{
				int npshIS = this.NpshImpellerStreamCount;
				double flow = this.FlowBEPBU;
				double npsh = this.Npsh3BEPBU;
				// The suction value uses NPSH 3% at BEP in place of head per stage. The stage
				// number does not enter, and the value is 0 when there is no NPSH3 BEP point.
				if (npshIS > 0 && flow > 0 && npsh > 0)
				{
				    int parallelPumpNumber = (this.ParallelPumpNumber > 0) ? this.ParallelPumpNumber : 1;
					return this.PumpSpeed * Math.Sqrt(MathLib.Div(flow, npshIS * parallelPumpNumber)) / Math.Pow(npsh, 0.75);
				}
				return 0;
			}
		}

		/// <summary>Nss at BEP and NPSHRequired3% (US units).<NL>
		/// calculated using NPSH 3%-ImpellerStreamCount.<NL>
		/// Used instead of NqBEP if display units are US.<NL>Returns 0 if not calculated.<NL>
		/// Head is not used => NssUS = Nss * 51.68.
		/// Focus on NPSH US units !
		/// </summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Pump Suction Specific Speed at BEP and NPSH 3% (US method)", OldVarNameVB = "SetC.NSS00(US)")]
		public double NssUSBEP
		{
			get
			{
				// The US suction value is the European value times 51.68. For example an Nss of
				// 200 gives 10336.
				return this.NssBEP * 51.68;
			}
		}


		public double HeadAverage
		{
			get
			{
				PcfPumpCurve headCurve = this.HeadPumpCurve;
				if (headCurve == null)
					return 0;
				// This is the midpoint of the head curve's Y range, not a flow-weighted mean. For
				// YMax 60 and YMin 40 it gives 50.
				return (headCurve.YMax + headCurve.YMin) / 2;
			}
		}


		// -- summary --------------------------
		/// <summary>Get X and/or Y value of SpecificPoint of passed pointType using a list of PumpCurveTypes.<NL>
		/// The first PumpCurveType found (also the order of pumpCurveTypes in passed list is evaluated) will be used to retrieve the specific point value.<NL>
		/// The method is used by the server (BasePoints) only.
		/// </summary>
		// ----------------------------------------
		public bool GetPumpCurveSpecificPointValues(PcfPumpPointType pointType, bool convertToBaseUnits, out double xValue, out double yValue, params PcfPumpCurveType[] curveTypes)
		{
			// Curves are searched in collection order among the matching types, so the first curve
			// that carries the point type supplies both values.
			List<PcfPumpCurve> pumpCurveList = this.FindPumpCurves(curveTypes);
			//
			foreach (PcfPumpCurve pumpCurve in pumpCurveList)
			{
				PcfPumpSpecificPoint specPoint = pumpCurve.FindSpecificPoint(pointType);
				if (specPoint != null)
				{
					if (convertToBaseUnits)
					{
						Unit xUnit = specPoint.XUnit;
						Unit yUnit = specPoint.YUnit;
						// Only the Y unit decides whether both axes are scaled by non-dim factors.
						// An X unit that is dimensional while Y is non-dimensional would still be
						// scaled by the factor.
						if (yUnit.IsNonDim)
						{
							xValue = specPoint.X * this.GetNonDimFactor(specPoint.XUnitGroupName);
							yValue = specPoint.Y * this.GetNonDimFactor(specPoint.YUnitGroupName);
						}
						else
						{
							xValue = specPoint.X / xUnit.BaseUnitFact;
							yValue = specPoint.Y / yUnit.BaseUnitFact;
						}
					}
					else
					{
						xValue = specPoint.X;
						yValue = specPoint.Y;
					}

					return true;
				}
			}

			// Both out values are set to 0 when no point is found, and the private wrappers rely
			// on that to return 0.
			xValue = 0;
			yValue = 0;
			return false;
		}

		// -- summary --------------------------
		// Returns 0 if no valid SpecificPoint found.
		// ----------------------------------------------
        private double pGetSpecificPoint_XValue(bool convertToBaseUnits, PcfPumpPointType pointType, params PcfPumpCurveType[] curveTypes)
        {
            double xValue, yValue;
            // The success flag is ignored on purpose. A missing point shows up as the 0 written to
            // the out values.
            this.GetPumpCurveSpecificPointValues(pointType, convertToBaseUnits, out xValue, out yValue, curveTypes);
            return xValue;
        }

		// -- summary --------------------------
		// Returns 0 if no valid SpecificPoint found.
		// ----------------------------------------------
        private double pGetSpecificPoint_YValue(bool convertToBaseUnits, PcfPumpPointType pointType, params PcfPumpCurveType[] curveTypes)
        {
            double xValue, yValue;
            this.GetPumpCurveSpecificPointValues(pointType, convertToBaseUnits, out xValue, out yValue, curveTypes);
            return yValue;
        }


		// -- summary --------------------------
		// Takes maximum flow possible from PumpCurveSet as a whole.<NL>
		// Used to vertically cut display of System Characteristics.<NL>
		//
		// -- implementation --
		// SUPPORTS in ANY viscosity configuration !
		// ------------------------------------------------
		public double GetMaxFlowPossible(double pumpSpeedApplied)
		{
			PcfPumpCurve pumpCurveHead = this.HeadPumpCurve;
			if (pumpCurveHead == null)
				return 0;

			double maxFlowPossible = pumpCurveHead.XMax;
			// correct for applied pump speed (e.g. if required to keep up to touching system head)
			maxFlowPossible = maxFlowPossible * pumpSpeedApplied / this.PumpSpeed;

			return maxFlowPossible;
		}


		// -- summary --------------------------
		// Create new specific points of ptBEP in ALL PumpCurves<NL>
		// Excluded are the pump curves of the passed excludeCurveGroups.<NL>
		//
		// REMARKS
		// This method was added in order to activate specific points for Performance Analyzer transfers and for user display.
		// -------------------------------------
		public void CreateAllBEPSpecificPoints(double flowBEP, bool useFitCurve, params PcfPumpCurveGroup[] excludeCurveGroups)
		{
			// generated for all curves (on user request).

			this.DeleteAllBEPSpecificPoints();
			// This sets the cached FlowBEP before the new points are created. A value of 0 or less
			// lets the getter fall back to a lookup, which then finds nothing.
			this.FlowBEP = flowBEP;

			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
			{
				if (Array.IndexOf(excludeCurveGroups, pumpCurve.CurveGroup) < 0)
				{
					if (flowBEP > 0)
						pumpCurve.CreateAndAddSpecificPoint(PcfPumpPointType.BEP, flowBEP, useFitCurve);
				}
			}
		}
		// -- summary --------------------------
		// Delete specific points of ptBEP in ALL PumpCurves.<NL>
		// -------------------------------------
		public void DeleteAllBEPSpecificPoints()
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				pumpCurve.DeleteSpecificPoints_ByPointType(PcfPumpPointType.BEP);
		}

		// -- summary --------------------------
		// Delete all specific points in ALL PumpCurves.<NL>
		// -------------------------------------
		public void DeleteAllSpecificPoints()
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				pumpCurve.DeleteAllSpecificPoints();
		}

		// -- summary --------------------------
		// Method to delete specific points in ALL PumpCurves.<NL>
		// Only points with pointType = PumpPointType are removed.<NL>
		//
		// REMARKS
		// This method was added in order to activate specific points for Performance Analyzer transfers and for user display.
		// -------------------------------------
		public void DeleteSpecificPoints_ByPointType(params PcfPumpPointType[] pointTypes)
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
                for (int i = 0; i < pointTypes.Length; i++)
                    pumpCurve.DeleteSpecificPoints_ByPointType(pointTypes[i]);
		}



		// -- summary --------------------------
		// Method called INTERNALLY to create specific points in pump curves of a valid design point set.<NL>
		// This method does NOT require the TempCalcConfigCurveSet to be defined !<NL>
		// This method does NOT check if flow prerequisites are given for the required bep (see PcfFlowPrerequisiteLink) etc. For these prerequisites
		// and checks use method PcfCalcConfigCurveSet.InitDesignPointSpecificPoints().
		//
		// Pump curves of the passed excludeCurveGroups and Nq curves get no design point.<NL>
		// -------------------------------------
		public void CreateAllDesignSpecificPoints(double flowDesignPoint, params PcfPumpCurveGroup[] excludeCurveGroups)
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
			{
				if (Array.IndexOf(excludeCurveGroups, pumpCurve.CurveGroup) < 0)
				{
					// Existing design points are removed even from Nq curves, but no new one is
					// added to them.
					pumpCurve.DeleteSpecificPoints_ByPointType(PcfPumpPointType.Design);
					// do not assing a design point to NqCurves because they become invalid after a change in impeller configuration.
					if (pumpCurve.CurveGroup != PcfPumpCurveGroup.NqCurves)
						pumpCurve.CreateAndAddSpecificPoint(PcfPumpPointType.Design, flowDesignPoint, false);
				}
			}
		}

		// -- summary --------------------------
		// For INTERNAL use only.<NL>
		// Method called INTERNALLY to create operating specific points in pump curves.<NL>
		// This method does NOT require the TempCalcConfigCurveSet to be defined !<NL>
		//
		// Pump curves of the passed excludeCurveGroups and Nq curves get no operating point.<NL>
		// -------------------------------------
		public void CreateAllOperatingSpecificPoints(double flowOperating, params PcfPumpCurveGroup[] excludeCurveGroups)
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
			{
				if (Array.IndexOf(excludeCurveGroups, pumpCurve.CurveGroup) < 0)
				{
					// The same rule as for design points: operating points are cleared on every
					// non-excluded curve but re-created on all except Nq curves.
					pumpCurve.DeleteSpecificPoints_ByPointType(PcfPumpPointType.Operating);
					// do not assing an operating point to NqCurves because they become invalid after a change in impeller configuration.
					if (pumpCurve.CurveGroup != PcfPumpCurveGroup.NqCurves)
						pumpCurve.CreateAndAddSpecificPoint(PcfPumpPointType.Operating, flowOperating, false);
				}
			}
		}

		// -- summary --------------------------
		// Cretates and adds new SpecificPoints of type SystemCurvePt, one for each PumpCurve of CurveSet, at intersection of head curve and passed systemCurve and adds them to pump curve.<NL>
		// If passed system curve is not of curve type SystemCurve no point is created.<NL>
		// Used for performance transfer to SystemCurve (all CalcStagesPumpCurves).<NL>
		// 
		// NOTE for calling app:
		// Adding of transfer points to system curve is only allowed if:
		// - if system characteristic is of calced type SystemModelType.Static or SystemModelType.DynByStorageCapacity.
		// - if pump characteristic is of calced type PumpModelType.SpeedVariation 
		//
		// Used by NPumpLib, NSelectLib and NavigatorLib.<NL>
		//
		// -------------------------------------
		public void CreateAllSystemCurveSpecificPoints(PcfPumpCurve systemCurve, bool showOpPoints)
		{
			if (systemCurve.CurveType != PcfPumpCurveType.SystemCurve)
				return;

			PcfPumpCurve headPumpCurve = this.HeadPumpCurve;
			if (headPumpCurve == null)
				return;

			double xVal = 0;
			double yVal = 0;
			
			// if does not intersect !
			if (headPumpCurve.XYCurve.IntersectXYCurve(systemCurve.XYCurve, ref xVal, ref yVal) == false)
				return;


			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
			{
				// The intersection flow is applied to every curve, head or not. A curve that
				// cannot create the point returns null and is skipped.
				PcfPumpSpecificPoint specPoint = pumpCurve.CreateAndAddSpecificPoint(PcfPumpPointType.SystemCurvePt, xVal, false);
			    if (specPoint != null)
			    {
			        // The parallel count and the system-curve sequence number are stored on the
			        // point, so FindSystemCurvePoint can tell points from different system curves
			        // and parallel setups apart.
			        specPoint.ParallelPumpNumber = this.ParallelPumpNumber;
			        specPoint.SystemCurveSequenceNo = systemCurve.SequenceNo;
			        specPoint.Visible = showOpPoints;
			    }
			}
		}

		/// <summary>Deletes all specific points in PumpCurveSet's pump curves that are passed by list objectsToDelete that is selected by the application via user interaction e.g. showCurves dialog.<NL>
		/// Returns TRUE if any specific point deleted, otherwise FALSE.<NL>
		/// Used by SELECT server only.</summary>
		public bool DeleteSpecificPoints(SelectedObjectCollection objectsToDelete)
		{
			bool isDeleted = false;
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (pumpCurve.SpecificPoints.DeleteItems(objectsToDelete))
					isDeleted = true;
			return isDeleted;
		}


		// -- summary --------------------------
		/// <summary>
		/// Init P0_P00 using BasicPoints and FLOW00 (flowBEP).<NL>
		/// Returns TRUE if both P0 and P00 were > 0 (power at zero flow and power at BEP were available).<NL>
		/// The calculated value for P0/P00 is assigned to m_P0_P00.<NL>
		/// If any of the values was not available P0_P00 remains unchanged.
		/// </summary>
		/// <returns></returns>
		// ------------------------------------------
		public bool InitP0P00()
		{
			PcfPumpCurve pumpCurvePower = this.PowerPumpCurve;
			if (pumpCurvePower != null)
			{
				double power00 = this.PowerBEP;
				// Power at zero flow is read only if the first power point lies exactly at X = 0.
				// A curve that starts at a small positive flow leaves P0P00 unchanged. For 12 kW
				// at zero flow and 30 kW at BEP the ratio is 0.4.
				if (power00 > 0 && pumpCurvePower.XYCurve.PtNo > 0 && pumpCurvePower.XYCurve.FirstCurvePoint.X == 0 && pumpCurvePower.XYCurve.FirstCurvePoint.Y > 0)
				{
					this.P0P00 = pumpCurvePower.XYCurve.FirstCurvePoint.Y / power00;
					return true;
				}
			}
			return false;
		}



		public double GetFlowMinBasePoints()
		{
            // Only the head curve with BasePoints origin counts. Other data origins do not affect
            // the range, and 0 is returned without one.
            PcfPumpCurve pumpCurve = this.FindPumpCurve(PcfPumpCurveType.Head, PcfPumpDataOrigin.BasePoints);
			if (pumpCurve != null)
				return pumpCurve.XMin;
			return 0;
		}

		public double GetFlowMaxBasePoints()
		{
            PcfPumpCurve pumpCurve = this.FindPumpCurve(PcfPumpCurveType.Head, PcfPumpDataOrigin.BasePoints);
			if (pumpCurve != null)
				return pumpCurve.XMax;
			return 0;
		}



		// -- summary --------------------------
		/// <summary>Pump Curve:Q/H R (or "Q/H") using data origin CalculatedBasePoints or CalculatedFitUserPoints.<NL></summary>
		// ------------------------------------------
		public PcfPumpCurve HeadPumpCurve
		{
			get	{ return this.FindPumpCurve(PcfPumpCurveType.Head); }
		}

		// -- summary --------------------------
		/// <summary>Pump Curve:Q/Eta R (or "Q/ETA") using data origin CalculatedBasePoints or CalculatedFitUserPoints.<NL></summary>
		// ------------------------------------------
		public PcfPumpCurve EtaPumpCurve
		{
			get { return this.FindPumpCurve(PcfPumpCurveType.Eta); }
		}

		// -- summary --------------------------
		/// <summary>Pump Curve:Q/P R (or "Q/P") using data origins CalculatedBasePoints (depend., calced pump power from eta or RawUserPoints/BasePoints (indep., complete curve imported from .pcf or raw user definitions from .def).<NL></summary>
		// ------------------------------------------
		public PcfPumpCurve PowerPumpCurve
		{
            get { return this.FindPumpCurve(PcfPumpCurveType.Power); }
		}

		// -- summary --------------------------
		/// <summary>Pump Curve:Npsh_3 R (or "NPSH(3%)") using data origins (CalculatedBasePoints only !)</summary>
		// ------------------------------------------
		public PcfPumpCurve Npsh3PumpCurve
		{
            get { return this.FindPumpCurve(PcfPumpCurveType.Npsh3); }
		}
		public bool IsNpsh3PumpCurve
		{ get { return (this.Npsh3PumpCurve != null); } }

		// -- summary --------------------------
		/// <summary>Pump Curve:Npsh_0 R (or "NPSH(NPSH3% + NPSH Corr )") using data origins (CalculatedBasePoints only !)</summary>
		// ------------------------------------------
		public PcfPumpCurve Npsh0PumpCurve
		{
			get { return this.FindPumpCurve(PcfPumpCurveType.Npsh0); }
		}




		/// <summary>Find the first specific point that has matching pointType. The specific point will be searched
		/// within the passed curveType only. Returns null if any of arguments is invalid or if the specific point is not found. Curve origin does not matter.<NL>
		/// </summary>
		public PcfPumpSpecificPoint FindSpecificPoint(PcfPumpCurveType curveType, PcfPumpPointType pointType)
		{
			PcfPumpCurve pumpCurve = this.FindPumpCurve(curveType);
			if (pumpCurve == null)
				return null;

			return (pumpCurve.FindSpecificPoint(pointType));
		}

		// -- summary --------------------------
		// Find the first specific point that has matching pointType. The first specific point found in the first matching
		// curve will be returned. Returns null if any of arguments is invalid or if the
		// specific point is not found. Curve origin does not matter.<NL>
		// Used by NavigatorLib / ServerSelLib only.
		// ----------------------------------------------
		public PcfPumpSpecificPoint FindFirstSpecificPoint(PcfPumpPointType pointType)
		{
			PcfPumpSpecificPoint pumpSpecificPoint = null;
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
			{
				pumpSpecificPoint = pumpCurve.FindSpecificPoint(pointType);
				if (pumpSpecificPoint != null)
					return pumpSpecificPoint;
			}
			return null;
		}


		// -- summary --------------------------
		// -- purpose --
		// This method is NOT INTENDED for universal use:<NL>
		// This method searches the first pump curve of the passed curve type.<NL>
		// The system curve point matching parallelPumpNumber and systemCurveSequenceNo will be returned.<NL>
		// If the pump curve or the specific point is not found NULL will be returned.
		// -- simpathy --
		// Intended for use with BasePoints (server) only in context with Performance Analyzer point transfers.
		// -- implementation --
		// IF NOT FOUND THE METHOD RETURN NULL.
		// ----------------------------------------------
		public PcfPumpSpecificPoint FindSystemCurvePoint(PcfPumpCurveType curveType, int parallelPumpNumber, int systemCurveSequenceNo)
		{
		    PcfPumpCurve pumpCurve = this.FindPumpCurve(curveType);
		    if (pumpCurve == null)
		        return null;
		    return pumpCurve.FindSystemCurvePoint(parallelPumpNumber, systemCurveSequenceNo);
		}


		// -- summary --------------------------
		// Xmin is the minimum of all Xmin values of all pump curves in collection.
		// -------------------------------------
		public double XMin
		{
			get
			{
				// An empty collection gives 0. Otherwise this is the smallest XMin over all
				// curves, started from the first curve.
				double xVal = (this.PumpCurves.Count > 0) ? this.PumpCurves[0].XMin : 0;
				for (int i = 1; i < this.PumpCurves.Count; i++)
				{
					PcfPumpCurve pumpCurve = this.PumpCurves[i];
					xVal = Math.Min(xVal, pumpCurve.XMin);
				}

				return xVal;
			}
		}
		public double XMax
		{
			get
			{
				// An empty collection gives 0. Otherwise this is the largest XMax over all curves.
				double xVal = (this.PumpCurves.Count > 0) ? this.PumpCurves[0].XMax : 0;
				for (int i = 1; i < this.PumpCurves.Count; i++)
				{
					PcfPumpCurve pumpCurve = this.PumpCurves[i];
					xVal = Math.Max(xVal, pumpCurve.XMax);
				}

				return xVal;
			}
		}


		// -- summary --------------------------
		// Calculate Y-value for X = xVal out of values in XYCurve.CurvePoints<NL>
		// Returns true if successful else false.<NL>
		// If not successful reason of misfunction (message) is returned in the ErrorInfo object.
		// -------------------------------------
		public bool CalcYVal(PcfPumpCurveType curveType, PcfPumpDataOrigin dataOrigin,
			double xVal, ref double yVal, ErrorInfo errInfo)
		{
            PcfPumpCurve pumpCurve = this.FindPumpCurve(curveType, dataOrigin);
			// The curve is looked up by type and data origin together. A missing curve returns
			// false without writing to errInfo.
			return (pumpCurve != null && pumpCurve.XYCurve.CalcYVal(xVal, true, ref yVal, errInfo));
		}

		// -- summary --------------------------
		// Returns value null or a new XY-curve cloned from the HeadPumpCurve with trim factoring taken out (full trim).<NL>
		//
		// Not used by NToolkit but required here for NPump API.
		// ------------------------------------
		public XYCurve GetHeadD2FullXYCurve(IPcfTrimMethodDef iTrimMethodDef, ErrorInfo errInfo)
		{ 
			PcfPumpCurve headPumpCurve = this.HeadPumpCurve;
			if (headPumpCurve == null)
			{
				if (errInfo != null)
					errInfo.AddError("({0} == null)", "headPumpCurve");
				return null;
			}

			// -- Init applied trimmig params: Code based on PcfPumpCurveSetCalcParams.InitAppliedCurveOrientedTrimmingCalcParams() of PCFAdm.dll ---------------------
			PcfPumpCurveSetCalcParams trimParams = new PcfPumpCurveSetCalcParams();
			// The same full-trim percentage is used for both the applied and the source-curve-set
			// trim. The fixed-trimming initialisation therefore works from this set's own impeller
			// trim.
			trimParams.AppliedTrimD2FullPercent = this.TrimD2FullPercent;
			trimParams.AppliedTrimSourceCurveSetPercent = this.TrimD2FullPercent;
			// WSC only ! Result is independent of application of trim method. This is a must following Wsc code implementation, otherwise cgAngle code fails !
			trimParams.AppliedCurveTrimming.SetTrimMethodDef(iTrimMethodDef);
			if (trimParams.InitAppliedFixedTrimmingCalcParams(this, errInfo))
			{ 
				// The head points are cloned so the set's own head curve is not changed.
				XYCurve xyCurveHead = headPumpCurve.XYCurve.CloneObjectGraph();
				// take out trim factoring (we want result to be based independent of trim values, here always 100% trimmed)
				xyCurveHead.ChangePoints(1 / trimParams.TrimFactorHeadX, 1 / trimParams.TrimFactorHeadY, 0, 0);
				return xyCurveHead;
			}
			return null;
		}




		// -- summary -------------------------------
		// If failed (invalid Xvalue) errInfo and returns value false, otherwise true.<NL>
		// If value cannot be interpolated within the BasicPoints-Xmin and Xmax ValueLimits limits an error is generated too (via CubicSplineInterpolate class),
		// unless errInfo = null is passed.
		// ----------------------------------------------
		public bool IntPolYValCubicSpline(PcfPumpCurveType curveType, PcfPumpDataOrigin dataOrigin, double xVal, ref double yVal, ErrorInfo errInfo)
		{
            PcfPumpCurve pumpCurve = this.FindPumpCurve(curveType, dataOrigin);
			// The cubic-spline check against Xmin and Xmax is done by the XY curve, which reports
			// range errors through errInfo.
			if (pumpCurve != null)
				return pumpCurve.XYCurve.IntPolYValCubicSpline(xVal, ref yVal, errInfo);

			if (errInfo != null)
				errInfo.AddError("Cannot find pumpCurve for curveType = {0} and dataOrigin = {1}.", curveType, dataOrigin);
			return false;
		}






		// -- summary --------------------------
		// Non-dimensioned results based on reference diameter (D2 or D1 of the "Head" stage).
		// ----------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Non-dimensioned factor phi", ValueRound = -4, OldVarNameVB = "SetC.PhiFact")]
		public double PhiFactor
		{
			// Flow is scaled per NPSH impeller stream. For a phi base factor of 0.4 and two
			// streams the result is 0.2.
			get { return this.GetNonDimFactor(UnitGroupName.PumpFlow) / NpshImpellerStreamCount; }
		}
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Non-dimensioned factor psi", ValueRound = -4, OldVarNameVB = "SetC.PsiFact")]
		public double PsiFactor
		{
			// The head factor is per stage. A stage number of 0 divides by zero, which gives
			// infinity or NaN in double arithmetic rather than an exception.
			get { return this.GetNonDimFactor(UnitGroupName.PumpHead) / this.StageNumber; }
		}
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Non-dimensioned factor lambda", ValueRound = -4, OldVarNameVB = "SetC.LambdaFact")]
		public double LambdaFactor
		{
			// The power factor is divided by both the stage number and the stream count, so both
			// must be non-zero.
			get { return this.GetNonDimFactor(UnitGroupName.PumpPower) / this.StageNumber / NpshImpellerStreamCount; }
		}
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Non-dimensioned factor npsh", ValueRound = -4, OldVarNameVB = "SetC.CavitFact")]
		public double CavitFactor
		{
			get { return this.GetNonDimFactor(UnitGroupName.PumpNpsh); }
		}


		// -- summary --------------------------
		/// <summary>The returned result is used to initialize all trim dependent values (trim factor, D2, D1 and Beta2).<NL> 
		/// Returns the first pump impeller marked as head impeller.<NL>
		/// If nothing is found the first impeller in collection defines the result.<NL>
		/// If no pump impeller exists, the method returns NULL.
		/// </summary>
		// ------------------------------------
		public PcfPumpImpeller HeadImpeller
		{
			get
			{
				// The first impeller flagged as head impeller wins. Without one, the first
				// impeller in the collection stands in, so head and NPSH can resolve to the same
				// impeller.
				foreach (PcfPumpImpeller pumpImpObj in this.PumpImpellers)
					if (pumpImpObj.IsHeadImpeller)
						return pumpImpObj;

				if (this.PumpImpellers.Count > 0)
					return this.PumpImpellers[0];
				return null;
			}
		}


		// -- summary --------------------------
		/// <summary>The returned result is used to initialize all trim dependent values (trim factor, D1 and Beta1).<NL>
		/// Returns the first pump impeller marked as NPSH impeller.<NL>
		/// If nothing is found the first impeller in collection defines the result.<NL>
		/// If no pump impeller exists, the method returns NULL.
		/// </summary>
		// ------------------------------------
		public PcfPumpImpeller NpshImpeller
		{
			get
			{
				// This uses the same fallback as HeadImpeller, but on the NPSH flag.
				foreach (PcfPumpImpeller pumpImpObj in this.PumpImpellers)
					if (pumpImpObj.IsNpshImpeller)
						return pumpImpObj;

				if (this.PumpImpellers.Count > 0)
					return this.PumpImpellers[0];
				return null;
			}
		}

		// -- summary --------------------------
		///	<summary>The active impeller design is relevant for calculation of Yc head for performance analyser and
		/// NPSHRequired criteria check.<NL> Returns None if no impeller exists.</summary>
		// ------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "")]
		public PcfPumpImpellerDesign NpshImpellerDesign
		{
			get
			{
				if (this.NpshImpeller == null)
					return PcfPumpImpellerDesign.None;
				return this.NpshImpeller.ImpellerDesign;
			}
		}

		// -- summary --------------------------
		///	<summary>The active impeller design is relevant for calculation of Xc and HXc for performance analyser values.<NL> Returns None if no impeller exists.</summary>
		// ------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "")]
		public PcfPumpImpellerDesign HeadImpellerDesign
		{
			get
			{
				if (this.HeadImpeller == null)
					return PcfPumpImpellerDesign.None;
				return this.HeadImpeller.ImpellerDesign;
			}
		}


		// -- summary --------------------------
		// Returns the number of inlet streams for spec speed calculation. The inlet arrangement works only for the
		// NPSH 3% impeller stage.<NL>
		// Returns 1 if no NPSH impeller exists.
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", OldVarNameVB = "SetC.ImpFlowNo")]
		public int NpshImpellerStreamCount
		{
			get
			{
				// Without an NPSH impeller the count is 1, so Nq and the phi factor divide by 1
				// and not by 0.
				if (this.NpshImpeller == null)
					return 1;
				return this.NpshImpeller.StreamCount;
			}
		}


		// -- summary --------------------------
		// Long name of NPSH stage impeller.
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", OldVarNameVB = "SetC.FImpLongName")]
		public string NpshImpellerDescription
		{
			get
			{
				if (this.NpshImpeller == null)
					return "";
				return this.NpshImpeller.Description;
			}
		}


		// -- summary --------------------------
		// Long name of HEAD stage impeller.
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", OldVarNameVB = "SetC.NImpLongName")]
		public string HeadImpellerDescription
		{
			get
			{
				if (this.HeadImpeller == null)
					return "";
				return this.HeadImpeller.Description;
			}
		}


		// -- summary --------------------------
		// Returns TRUE if NonDimReference = D2. Otherwise NonDimReference = D1 (valid only for ZN40N).<NL>
		// Used when calending non-dim-factors.
		// ----------------------------------
		public bool IsDFullReferenceD2
		{
			get	{ return (this.NonDimReference == PcfNonDimReference.D2);  }
		}



		// -- summary --------------------------
		/// <summary>Check for RadialImpeller the method uses the "Head" impeller (code X).</summary>
		// ------------------------------------------
		public bool IsRadialImpeller
		{
			get
			{
				// The radial and semi-axial checks use the head impeller, while the axial check
				// below uses the NPSH impeller. A set with different head and NPSH impellers can
				// therefore answer both kinds of question differently.
				if (this.HeadImpeller == null)
					return false;	// default
				return (this.HeadImpeller.IsRadialImpeller);
			}
		}

		// -- summary --------------------------
		// Check for Semi-axialImpeller is defined similar to IsRadialImpeller.
		// ------------------------------------------
		public bool IsSemiAxialImpeller
		{
			get
			{
				if (this.HeadImpeller == null)
					return false;	// default
				return (this.HeadImpeller.IsSemiAxialImpeller);
			}
		}
		public bool IsRadialOrSemiAxialImpeller
		{
			get
			{
				if (this.HeadImpeller == null)
					return false;	// default
				return (this.HeadImpeller.IsRadialImpeller || this.HeadImpeller.IsSemiAxialImpeller);
			}
		}

		// -- summary --------------------------
		// Check for AxialImpeller uses the NPSH impeller.
		// ------------------------------------------
		public bool IsAxialImpeller
		{
			get
			{
				if (this.NpshImpeller == null)
					return false;	// default
				return (this.NpshImpeller.IsAxialImpeller);
			}
		}


		// -- summary --------------------------
		// Returns TRUE if pump impeller's exit edge is slanted Beta2 = 90deg, like a radial (or axial) impeller design
		// ------------------------------------------
		public bool IsSlantImpellerTrim
		{
			get
			{
				if (this.HeadImpeller == null)
					return false;	// default
				return this.HeadImpeller.IsSlantImpellerTrim;
			}
		}



		// -- summary --------------------------
		// Info for trim factor used to display trimmings only.
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", ValueRound = -3, OldVarNameVB = "SetC.TrimFact")]
		public double TrimFactorD2Full
		{
			get	
			{
				// The full-trim factor defaults to 1 when there is no head impeller, but
				// TrimD2FullPercent below defaults to 0.
				if (this.HeadImpeller == null)
					return 1;
				return this.HeadImpeller.TrimFactorD2Full;
			}
		}

		// -- summary --------------------------
		// Info for trimming method dependend display only.
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", ValueRound = -1)]
		public double TrimD2FullPercent
		{
			get
			{
				if (this.HeadImpeller == null)
					return 0;
				return this.HeadImpeller.TrimD2FullPercent;
			}
		}

		/// <summary>Full trim diameter for the H/Q-IMPELLERSTAGE in BASE UNITS (meter).<NL>
		/// Default display unit: mm.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "D2Full",
			UnitGroupNameKey = "Dimension", OldVarNameVB = "SetC.D2Full")]
		public double D2FullBU
		{
			get
			{
				if (this.HeadImpeller == null)
					return 0;
				return this.HeadImpeller.D2FullBU;
			}
		}
		public double D2Full
		{
			get
			{
				if (this.HeadImpeller == null)
					return 0;
				return this.HeadImpeller.D2Full;
			}
		}

		/// <summary>Execution diameter for the H/Q-IMPELLERSTAGE in BASE UNITS (meter).<NL>
		/// Default display unit: mm.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "D2Exec",
			UnitGroupNameKey = "Dimension", OldVarNameVB = "SetC.D2Set")]
		public double D2ExecBU
		{
			get
			{
				if (this.HeadImpeller == null)
					return 0;
				return this.HeadImpeller.D2ExecBU;
			}
		}
		public double D2Exec
		{
			get
			{
				if (this.HeadImpeller == null)
					return 0;
				return this.HeadImpeller.D2Exec;
			}
		}


		/// <summary>Execution diameter for the H/Q-IMPELLERSTAGE in BASE UNITS (meter).<NL>
		/// Default display unit: mm.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "D2aExec",
			UnitGroupNameKey = "Dimension", OldVarNameVB = "SetC.D2a")]
		public double D2aExecBU
		{
			get
			{
				if (this.HeadImpeller == null)
					return 0;
				return this.HeadImpeller.D2aExecBU;
			}
		}

		/// <summary>Execution diameter for the H/Q-IMPELLERSTAGE in BASE UNITS (meter).<NL>
		/// Default display unit: mm.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "D2iExec",
			UnitGroupNameKey = "Dimension", OldVarNameVB = "SetC.D2i")]
		public double D2iExecBU
		{
			get
			{
				if (this.HeadImpeller == null)
					return 0;
				return this.HeadImpeller.D2iExecBU;
			}
		}

		/// <summary>Outer diameter for the H/Q-IMPELLERSTAGE in BASE UNITS (meter).<NL>
		/// JUST VERTUNE COMPATIBLE.<NL>
		/// Default display unit: mm.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "B2", UnitGroupNameKey = "Dimension",
			OldVarNameVB = "SetC.B2Full|SetC.B2Set")]
		public double B2BU
		{
			get
			{
				if (this.HeadImpeller == null)
					return 0;
				return this.HeadImpeller.B2BU;
			}
		}

		/// <summary>Inlet vane diameter for the Q/H-IMPELLERSTAGE in BASE UNITS (meter). In reality this is <B>the inlet diameter of the first impeller that the fluid
		/// enters into</B>.<NL>
		/// NOT supported by VertCurveObj.<NL>
		/// Default display unit: mm.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "D1", UnitGroupNameKey = "Dimension",
			OldVarNameVB = "SetC.D1Full|SetC.D1Set")]
		public double D1BU
		{
			get
			{
				if (this.NpshImpeller == null)
					return 0;
				return this.NpshImpeller.D1BU;
			}
		}

		/// <summary>Hub /vane root diameter for the Q/H-IMPELLERSTAGE in BASE UNITS (meter). In reality this is <B>the inlet diameter of the first (N)PSH impeller
		/// that the fluid enters into</B>.<NL>
		/// JUST VERTUNE COMPATIBLE.<NL>
		/// Default display unit: mm.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "D0", UnitGroupNameKey = "Dimension",
			OldVarNameVB = "SetC.D0Full|SetC.D0Set")]
		public double D0BU
		{
			get
			{
				if (this.NpshImpeller == null)
					return 0;
				return this.NpshImpeller.D0BU;
			}
		}

		/// <summary>Impeller circumferential speed u2, calculated with D2Full.<NL>
		/// JUST VERTUNE COMPATIBLE.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "u2_D2Full")]
		public double u2BU_D2Full
		{
			get
			{
				// Speed is divided by the speed unit's base factor, then by 60. Without a parent
				// the factor is 1, so PumpSpeed is taken as already in the base unit.
				double pumpSpeedFactorBU = (this.IsParentPumpChar ? this.ParentPumpChar.UnitConfigPumpChar.UnitSettingPumpSpeed.BaseUnitFact : 1);
				// u = π · D · n / 60. For D2 = 0.3 m at 1500 rpm this gives π · 0.3 · 25 ≈ 23.6
				// m/s.
				double speedBU = Math.PI * this.D2FullBU * this.PumpSpeed / pumpSpeedFactorBU / 60;
				return speedBU;
			}
		}
		/// <summary>Impeller circumferential speed u2, calculated with D2Exec.<NL>
		/// JUST VERTUNE COMPATIBLE.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "u2_D2Exec")]
		public double u2BU_D2Exec
		{
			get
			{
				double pumpSpeedFactorBU = (this.IsParentPumpChar ? this.ParentPumpChar.UnitConfigPumpChar.UnitSettingPumpSpeed.BaseUnitFact : 1);
				double speedBU = Math.PI * this.D2ExecBU * this.PumpSpeed / pumpSpeedFactorBU / 60;
				return speedBU;
			}
		}
		/// <summary>Impeller circumferential speed u1, calculated with D1.<NL>
		/// JUST VERTUNE COMPATIBLE</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "u1")]
		public double u1BU
		{
			get
			{
				double pumpSpeedFactorBU = (this.IsParentPumpChar ? this.ParentPumpChar.UnitConfigPumpChar.UnitSettingPumpSpeed.BaseUnitFact : 1);
				double speedBU = Math.PI * this.D1BU * this.PumpSpeed / pumpSpeedFactorBU / 60;
				return speedBU;
			}
		}

		/// <summary>Inlet diameter divided by outlet diameter.<NL>Returns 1 if no head impeller exists.</summary>
		public double D1DivD2Full
		{
			get
			{
				if (this.HeadImpeller == null)
					return 1;
				return this.HeadImpeller.D1DivD2Full;
			}
		}


		// -- summary --------------------------
		/// <summary>Safety factor of the NPSH 3% pump curve, 1 if no such curve exists.</summary>
		// ------------------------------------------
		public double Npsh3SafetyFactor
		{
			get
			{
				if (this.Npsh3PumpCurve == null)
					return 1;
				return this.Npsh3PumpCurve.SafetyFactor;
			}
		}

		/// <summary>Default display unit: deg, Reinforced design: used adjustment between blade angle tip and blade angle eye value in degrees.<NL>
		/// No API (unit) conversion is required.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", OldVarNameVB = "SetC.BladePitch")]
		public double BladePitchAngle
		{
			get
			{
				if (this.NpshImpeller == null)
					return 0;
				return this.NpshImpeller.BladePitchAngle;
			}
		}


		/// <summary>Outer diameter for the N(PS)H-IMPELLERSTAGE in BASE UNITS (meter).<NL>
		/// Default display unit: mm.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "DaAxial", UnitGroupNameKey = "Dimension",
			OldVarNameVB = "SetC.D2a")]
		public double DaAxialBU
		{
			get
			{
				if (this.NpshImpeller == null)
					return 0;
				return this.NpshImpeller.DaAxialBU;
			}
		}
		public double DaAxial
		{
			get
			{
				if (this.NpshImpeller == null)
					return 0;
				return this.NpshImpeller.DaAxial;
			}
		}

		/// <summary>Hub diameter for the N(PS)H-IMPELLERSTAGE in BASE UNITS (meter).<NL>
		/// Default display unit: mm.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "DiAxial", UnitGroupNameKey = "Dimension",
			OldVarNameVB = "SetC.D2i")]
		public double DiAxialBU
		{
			get
			{
				if (this.NpshImpeller == null)
					return 0;
				return this.NpshImpeller.DiAxialBU;
			}
		}

		// -- summary --------------------------
		/// <summary>Ratio blade hub diameter / blade case outlet diameter in display units Di / Da.</summary>
		// ------------------------------------------
		public double DiAxialDivDaAxial
		{
			get
			{
				if (this.NpshImpeller == null)
					return 1;
				return this.NpshImpeller.DiAxialDivDaAxial;
			}
		}


		// -- summary --------------------------
		// Default title, requires the pumpChar for API use only.
		// Under all circumstances the actual displayTitle is ALWAYS REQUIRED TO BE ASSIGNED via <CODE>CurveSet.DisplayTitle</CODE><NL>
		//
		// Used for NEW CurveSets created for new PumpChars only.
		// ------------------------------------------------------
		public string D2Full_DisplayTitle
		{
			get
			{
				// A parent supplies the display dimension unit. Without one, the base unit of the
				// Dimension group is used.
				if (this.ParentPumpChar != null)
					return this.ParentPumpChar.UnitConfigPumpChar.UnitSettingDimension.ToStringUnitSignText("D2-Full={0}", this.D2FullBU);
				return UnitSystem.UnitSys.GetUnitGroup(UnitGroupName.Dimension).BaseUnitClass.BaseUnit.ToStringUnitSignText("D2-Full={0}", this.D2FullBU);
			}
		}
		// -- summary --------------------------
		// Default title, requires the pumpChar for API use only.
		// Under all circumstances the actual displayTitle is ALWAYS REQUIRED TO BE ASSIGNED via <CODE>CurveSet.DisplayTitle</CODE><NL>
		//
		// Used for NEW CurveSets created for new PumpChars only.
		// ------------------------------------------------------
		public string D2Exec_DisplayTitle
		{
			get
			{
				if (this.ParentPumpChar != null)
					return this.ParentPumpChar.UnitConfigPumpChar.UnitSettingDimension.ToStringUnitSignText("D2-Exec={0}", this.D2ExecBU);
				return UnitSystem.UnitSys.GetUnitGroup(UnitGroupName.Dimension).BaseUnitClass.BaseUnit.ToStringUnitSignText("D2-Exec={0}", this.D2ExecBU);
			}
		}


		// -- summary --------------------------
		/// <summary>The first pump diffuser of a multistage pump exists.<NL>
		/// If null is returned no diffuser exists i.e. this is no vaned diffuser pump.</summary>
		// ------------------------------------------
		public PcfPumpDiffuser FirstDiffuser
		{
			get
			{
				// Diffusers are taken in collection order. With a single diffuser, First and Last
				// are the same object.
				if (this.PumpDiffusers.Count <= 0)
					return null;
				return this.PumpDiffusers[0];
			}
		}


		// -- summary --------------------------
		/// <summary>The last pump diffuser exists.<NL>
		/// If call returns null no diffuser exists i.e. this is no vaned diffuser pump.</summary>
		// ------------------------------------------
		public PcfPumpDiffuser LastDiffuser
		{
			get
			{
				if (this.PumpDiffusers.Count <= 0)
					return null;
				return this.PumpDiffusers[this.PumpDiffusers.Count - 1];
			}
		}


		// -- summary --------------------------
		/// <summary>Long name of first diffuser of multistage pump, used by Workbench UnoSearch only.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", OldVarNameVB = "SetC.DiffLongName")]
		public string FirstDiffuserDescription
		{
			get
			{
				if (this.FirstDiffuser == null)
					return "";
				return this.FirstDiffuser.Description;
			}
		}
		
		// -- summary --------------------------
		/// <summary>Long name of last diffuser of multistage pump, used by Workbench UnoSearch only.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", OldVarNameVB = "SetC.LDiffLongName")]
		public string LastDiffuserDescription
		{
			get
			{
				if (this.LastDiffuser == null)
					return "";
				return this.LastDiffuser.Description;
			}
		}

		
		private PcfSourceCurveSetInfo pSDInfo1
		{
			get
			{
				// The first source info exists only when the collection has at least one entry.
				// All SD_ getters fall back to empty or zero otherwise.
				if (this.SourceCurveSetInfos == null || this.SourceCurveSetInfos.Count <= 0)
					return null;
				return this.SourceCurveSetInfos[0];
			}
		}
		// -- summary --------------------------
		/// <summary>Source Data pump characteristics display title.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Source Data Pump Characteristic Display Title", OldVarNameVB = "SetC.CharLongName")]
		public string SD_CharDisplayTitle
		{
			get
			{
				if (this.pSDInfo1 == null)
					return "";
				return this.pSDInfo1.PumpChar_DisplayTitle;
			}
		}
		// -- summary --------------------------
		/// <summary>Source Data curve set diplay title.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Source Data CurveSet Display Title", OldVarNameVB = "SetC.SetLongName")]
		public string SD_CurveSetDisplayTitle
		{
			get
			{
				if (this.pSDInfo1 == null)
					return "";
				return this.pSDInfo1.CurveSet_DisplayTitle;
			}
		}
		// -- summary --------------------------
		/// <summary>Source Data pump speed, default display unit: rpm.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Source Data CurveSet Pump Speed", UnitGroupNameKey = "PumpSpeed")]
		public double SD_PumpSpeed
		{
			get
			{
				if (this.pSDInfo1 == null)
					return 0;
				return this.pSDInfo1.PumpSpeed;
			}
		}
		// -- summary --------------------------
		/// <summary>Source Data stage number.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Source Data CurveSet Stage Number")]
		public int SD_StageNumber
		{
			get
			{
				if (this.pSDInfo1 == null)
					return 0;
				return this.pSDInfo1.StageNumber;
			}
		}
		// -- summary --------------------------
		/// <summary>Source Data base unit full head diameter (meter) in display units, default display unit: mm.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "SD_D2Full", "Source Data CurveSet D2-Full", UnitGroupNameKey = "Dimension")]
		public double SD_D2FullBU
		{
			get
			{
				if (this.pSDInfo1 == null)
					return 0;
				return this.pSDInfo1.D2FullBU;
			}
		}
		// -- summary --------------------------
		/// <summary>Source Data base unit exec diameter (meter) in display units, default display unit: mm.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "SD_D2Exec", "Source Data CurveSet D2-Exec", UnitGroupNameKey = "Dimension")]
		public double SD_D2ExecBU
		{
			get
			{
				if (this.pSDInfo1 == null)
					return 0;
				return this.pSDInfo1.D2ExecBU;
			}
		}
		// -- summary --------------------------
		/// <summary>Source Data base unit Np1SH diameter (meter) in display units, default display unit: mm.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "SD_D1", "Source Data CurveSet D1", UnitGroupNameKey = "Dimension")]
		public double SD_D1BU
		{
			get
			{
				if (this.pSDInfo1 == null)
					return 0;
				return this.pSDInfo1.D1BU;
			}
		}

		
		private PcfSourceCurveSetInfo pSDInfo2
		{
			get
			{
				// The second source info needs at least two entries. A single source info leaves
				// all SD2_ values empty or zero.
				if (this.SourceCurveSetInfos == null || this.SourceCurveSetInfos.Count <= 1)
					return null;
				return this.SourceCurveSetInfos[1];
			}
		}
		// -- summary --------------------------
		/// <summary>2nd source data pump characteristics display title.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "2nd Source Data Pump Characteristic Display Title")]
		public string SD2_CharDisplayTitle
		{
			get
			{
				if (this.pSDInfo2 == null)
					return "";
				return this.pSDInfo2.PumpChar_DisplayTitle;
			}
		}
		// -- summary --------------------------
		/// <summary>2nd source Data curve set diplay title.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "2nd Source Data CurveSet Display Title")]
		public string SD2_DisplayTitle
		{
			get
			{
				if (this.pSDInfo2 == null)
					return "";
				return this.pSDInfo2.CurveSet_DisplayTitle;
			}
		}
		// -- summary --------------------------
		/// <summary>2nd source Data pump speed, default display unit: rpm.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "2nd Source Data CurveSet Pump Speed", UnitGroupNameKey = "PumpSpeed")]
		public double SD2_PumpSpeed
		{
			get
			{
				if (this.pSDInfo2 == null)
					return 0;
				return this.pSDInfo2.PumpSpeed;
			}
		}
		// -- summary --------------------------
		/// <summary>2nd source Data stage number.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "2nd Source Data CurveSet Stage Number")]
		public int SD2_StageNumber
		{
			get
			{
				if (this.pSDInfo2 == null)
					return 0;
				return this.pSDInfo2.StageNumber;
			}
		}
		// -- summary --------------------------
		/// <summary>2nd source Data base unit full head diameter (meter) in display units, default display unit: mm.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "SD2_D2Full", "2nd Source Data CurveSet D2-Full", UnitGroupNameKey = "Dimension")]
		public double SD2_D2FullBU
		{
			get
			{
				if (this.pSDInfo2 == null)
					return 0;
				return this.pSDInfo2.D2FullBU;
			}
		}
		// -- summary --------------------------
		/// <summary>2nd source Data base unit exec diameter (meter) in display units, default display unit: mm.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "SD2_D2Exec", "2nd Source Data CurveSet D2-Exec", UnitGroupNameKey = "Dimension")]
		public double SD2_D2ExecBU
		{
			get
			{
				if (this.pSDInfo2 == null)
					return 0;
				return this.pSDInfo2.D2ExecBU;
			}
		}
		// -- summary --------------------------
		/// <summary>2nd source Data base unit Np1SH diameter (meter) in display units, default display unit: mm.</summary>
		// ------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "SD2_D1", "2nd Source Data CurveSet D1", UnitGroupNameKey = "Dimension")]
		public double SD2_D1BU
		{
			get
			{
				if (this.pSDInfo2 == null)
					return 0;
				return this.pSDInfo2.D1BU;
			}
		}



		// -- summary --------------------------
		/// <summary>Top level scaling factor of stage1 impeller trim, taken from CurveSetCalcParams (0 if not defined).</summary>
		// -------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", ValueRound = -3, OldVarNameVB = "SetC.ScaleFact")]
		public double ScaleFactorD2Full
		{
			get
			{
				if (this.CurveSetCalcParams == null)
					return 0;
				return this.CurveSetCalcParams.ScaleFactorD2Full;
			}
		}
		// -- summary --------------------------
		/// <summary>Top level stage factor (0 if not defined).</summary>
		// -------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", ValueRound = -3, OldVarNameVB = "SetC.StageFact")]
		public double StageFactor
		{
			get
			{
				if (this.CurveSetCalcParams == null)
					return 0;
				return this.CurveSetCalcParams.StageFactor;
			}
		}
		// -- summary --------------------------
		/// <summary>Top level speed factor, used for speed variations only.</summary>
		// -------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", ValueRound = -3, OldVarNameVB = "SetC.SpeedFact")]
		public double SpeedFactor
		{
			get
			{
				if (this.CurveSetCalcParams == null)
					return 0;
				return this.CurveSetCalcParams.SpeedFactor;
			}
		}

		/// <summary>If calculation as parallel pump, returns value 2,3,4,... . Returns value 1 if single pump.</summary>
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "")]
		public int ParallelPumpNumber
		{
			get
			{
				// Without calc params this is a single pump, 1. The value stored in the params is
				// returned as it is, so Nq and Nss clamp it themselves.
				if (this.CurveSetCalcParams == null)
					return 1;
				return this.CurveSetCalcParams.ParallelPumpNumber;
			}
		}

		// -- summary --------------------------
		// Used to display the viscosity correction method that is used.
		// -------------------------------------------
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "Applied viscosity correction method")]
		public PcfViscosityCorrectionMethod ViscCorrMethod
		{
			get
			{
				if (this.CurveSetCalcParams == null)
					return PcfViscosityCorrectionMethod.None;
				return this.CurveSetCalcParams.AppliedViscosityCorrection.ViscosityCorrectionMethod;
			}
		}

		private PcfViscosityCorrectionDefHIS pViscCorrHIS
		{
			get
			{
				if (this.CurveSetCalcParams == null)
					return null;
				// The cast gives null when the applied correction is not the HIS kind, so every
				// HIS getter then returns 0.
				return this.CurveSetCalcParams.AppliedViscosityCorrection.IViscosityCorrectionDef as PcfViscosityCorrectionDefHIS;
			}
		}

		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "HIS viscosity correction: B-Parameter", ValueRound = -4, OldVarNameVB = "CD.VISC.B_PARAM")]
		public double ViscCorrHISBParameter
		{
			get
			{
				if (this.pViscCorrHIS == null)
					return 0;
				return this.pViscCorrHIS.BParameter;
			}
		}
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "HIS viscosity correction: Ref. Kin.Viscosity", UnitGroupNameKey = "FluidKinViscosity")]
		public double ViscCorrHISRefKinViscosity
		{
			get
			{
				if (this.pViscCorrHIS == null)
					return 0;
				return this.pViscCorrHIS.RefKinViscosityBU;
			}
		}
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "HIS viscosity correction: Ref. Flow (BEP)", UnitGroupNameKey = "PumpFlow", OldVarNameVB = "CD.VISC.CORRQ00REF")]
		public double ViscCorrHISRefFlowBEP
		{
			get
			{
				if (this.pViscCorrHIS == null)
					return 0;
				return this.pViscCorrHIS.RefFlowBEP;
			}
		}
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "HIS viscosity correction: Ref. Head (BEP)", UnitGroupNameKey = "PumpHead", OldVarNameVB = "CD.VISC.CORRH00REF")]
		public double ViscCorrHISRefHeadBEP
		{
			get
			{
				if (this.pViscCorrHIS == null)
					return 0;
				return this.pViscCorrHIS.RefHeadBEP;
			}
		}
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "HIS viscosity correction: Head factor 0.6 * Flow BEP", ValueRound = -4, OldVarNameVB = "CD.VISC.CH06")]
		public double ViscCorrHISHeadFactor06
		{
			get
			{
				if (this.pViscCorrHIS == null)
					return 0;
				return this.pViscCorrHIS.HeadFactor06;
			}
		}
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "HIS viscosity correction: Head factor 0.8 * Flow BEP", ValueRound = -4, OldVarNameVB = "CD.VISC.CH08")]
		public double ViscCorrHISHeadFactor08
		{
			get
			{
				if (this.pViscCorrHIS == null)
					return 0;
				return this.pViscCorrHIS.HeadFactor08;
			}
		}
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "HIS viscosity correction: Head factor 1.0 * Flow BEP", ValueRound = -4, OldVarNameVB = "CD.VISC.CH10")]
		public double ViscCorrHISHeadFactor10
		{
			get
			{
				if (this.pViscCorrHIS == null)
					return 0;
				return this.pViscCorrHIS.HeadFactor10;
			}
		}
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "HIS viscosity correction: Head factor 1.2 * Flow BEP", ValueRound = -4, OldVarNameVB = "CD.VISC.CH12")]
		public double ViscCorrHISHeadFactor12
		{
			get
			{
				if (this.pViscCorrHIS == null)
					return 0;
				return this.pViscCorrHIS.HeadFactor12;
			}
		}
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "HIS viscosity correction: Flow factor", ValueRound = -4, OldVarNameVB = "CD.VISC.CQ")]
		public double ViscCorrHISFlowFactor
		{
			get
			{
				if (this.pViscCorrHIS == null)
					return 0;
				return this.pViscCorrHIS.FlowFactor;
			}
		}
		[PcfDataItemAttribute(PcfDataItemGroup.CurveSet, "", "HIS viscosity correction: Efficiency factor", ValueRound = -4, OldVarNameVB = "CD.VISC.CE")]
		public double ViscCorrHISEtaFactor
		{
			get
			{
				if (this.pViscCorrHIS == null)
					return 0;
				return this.pViscCorrHIS.EtaFactor;
			}
		}




		public string MkDefaultDisplayTitle(PcfPumpCharacteristic pumpChar)
		{
			double d2Exec = this.D2ExecBU;
			UnitConfig unitConfig = (pumpChar != null) ? pumpChar.UnitConfigPumpChar : null;
			// The title stays empty when there is no executed diameter or no unit config to format
			// it with.
			if (d2Exec > 0 && unitConfig != null)
			{
				return unitConfig.FormatWithUSign(UnitGroupName.Dimension, "D2Exec = {0}", d2Exec);
			}
			return "";
		}


		// -- summary --------------------------
		// Change H/Q configuration settings (dependent and H/Q type PumpCurves only !)<NL>
		// to task manual viscosity correction factors based on HIS Method (see help text).
		//
		// IMPORTANT:
		// Do not do any other changes to PumpCurveSet here !<NL>
		// Do not change CurveSetCalcParams or anything else.
		// --------------------------
		public bool ChangeForViscosity(IPcfViscosityCorrectionDef viscCorrMethodDef, ErrorInfo errInfo)
		{
			// Both preconditions throw instead of returning false. The method itself never returns
			// false.
			if (this.CurveSetCalcParams == null)
				throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "this.CurveSetCalcParams == null"));
			if (viscCorrMethodDef == null)
				throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Passed viscCorrMethodDef == null."));

			// Read once before any point moves, so every head factor below is relative to the BEP
			// flow before correction.
			double bepFlow = this.FlowBEP;

			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
			{
				if (pumpCurve.CurveGroup == PcfPumpCurveGroup.HeadCurves)
				{
					// Apply head and flow factor:
					// Points with x=0 can stay unchaned
					foreach (XYCurve xyCurve in pumpCurve.XYCurves)
					{
						foreach (XYCurvePoint curvePt in xyCurve.CurvePoints)
						{
							double flow = curvePt.X;
							// The percentage is taken from the X value before it is scaled in the
							// next line, so this order must stay. For a BEP flow of 0.1 and a
							// point at 0.08 the lookup uses 80 %. A BEP flow of 0 gives infinite
							// or NaN percentages.
							double flowDivBEP = flow / bepFlow * 100;
							curvePt.X = curvePt.X * viscCorrMethodDef.FlowFactor;
							curvePt.Y = curvePt.Y * viscCorrMethodDef.GetHeadFactor(flowDivBEP);
						}
					}
				}
				else if (pumpCurve.CurveGroup == PcfPumpCurveGroup.EtaCurves)
				{
					// Apply flow factor and eta factor
					foreach (XYCurve xyCurve in pumpCurve.XYCurves)
						xyCurve.ChangePoints(viscCorrMethodDef.FlowFactor, viscCorrMethodDef.EtaFactor, 0, 0);
				}
				else
				{
					foreach (XYCurve xyCurve in pumpCurve.XYCurves)
						xyCurve.ChangePoints(viscCorrMethodDef.FlowFactor, 1, 0, 0);
				}
			}

			// Clean-up NqCurves
			this.DeletePumpCurves(PcfPumpCurveGroup.NqCurves);

			// Always remove power curve to catch new flow range
			// if power (virtual) pump curve exists THEN must also be deleted (base on old flow range !) and substituted with new dependent power pump curve.
			PcfPumpCurve pumpCurvePower = this.PowerPumpCurve;
			// A new dependent power curve is built only if a power curve existed and was deleted.
			// A set without power curves gets none.
			if (this.DeletePumpCurves(PcfPumpCurveGroup.PowerCurves))
			{
				// Create new dependent power pump curve
				PcfPumpCurve pcfPumpCurve = this.CreateAndAddDependentPumpCurve(PcfPumpCurveType.Power, 0, 100, errInfo);
				if (pcfPumpCurve != null)
				{
					if (pumpCurvePower != null)
					    pcfPumpCurve.SetDisplayProperties(pumpCurvePower);
					else
					    pcfPumpCurve.SetDisplayProperties(PcfSystem.GetDefaultDisplayProp_PumpCurve(PcfPumpCurveType.Power));
				}
			}

			// FQ2 operating points (but not design point, is made invalid by procedure).
			this.CreateAllBEPSpecificPoints(bepFlow * viscCorrMethodDef.FlowFactor, false);

			return true;
		}




		// -- summary --------------------------
		///	<summary>
		/// CreateSourceCurveSetInfo-Method:<NL>
		/// Create source curve set info from parent pump characteristic and curve set.<NL>
		/// This method assumes that both the pumpCurveSet as well as its parent pumpChar exist and are assigned within an application.<NL>
		/// </summary>
		// ------------------------------------
		public PcfSourceCurveSetInfo CreateSourceCurveSetInfo()
		{
			return this.CreateSourceCurveSetInfo("");
		}


		// -- summary --------------------------
		/// <summary>CreateSourceCurveSetInfo Method:<NL>
		/// Create source curve set info from parent pump characteristic and curve set.</summary>
		// ------------------------------------
		public PcfSourceCurveSetInfo CreateSourceCurveSetInfo(string dataProviderName)
		{
			// The data-provider name falls back to the parent's only when an empty string is
			// passed.
			PcfSourceCurveSetInfo sourceCurveSetInfo = new PcfSourceCurveSetInfo();
			
			// dataProviderName is empty in QUICKPRINT (Api UI remote creation) but not only there !
			sourceCurveSetInfo.DataProviderName = dataProviderName;
			
			if (this.ParentPumpChar != null)
			{
				if (dataProviderName.Length == 0)
					sourceCurveSetInfo.DataProviderName = this.ParentPumpChar.DataProviderName;
				sourceCurveSetInfo.PumpChar_DisplayTitle = this.ParentPumpChar.DisplayTitle;
				// Density and gravity are filled in only when a parent exists. Without a parent
				// they keep the info object's defaults.
				sourceCurveSetInfo.Density = this.FluidDensityBU;
				sourceCurveSetInfo.Gravity = this.GravityBU;
			}
			sourceCurveSetInfo.CurveSet_DisplayTitle = this.DisplayTitle;
			sourceCurveSetInfo.CurveSetCollectionIndex = this.CollectionIndex;
			sourceCurveSetInfo.PumpSpeed = this.PumpSpeed;
			sourceCurveSetInfo.D2FullBU	= this.D2FullBU;
			sourceCurveSetInfo.D2ExecBU = this.D2ExecBU;
			sourceCurveSetInfo.D1BU = this.D1BU;
			sourceCurveSetInfo.StageNumber = this.StageNumber;
			return sourceCurveSetInfo;
		}



		public void ClearNonDimFactors()
		{
			this.m_PhiFactor = 0;
			this.m_PsiFactor = 0;
			this.m_LambdaFactor = 0;
			this.m_CavitFactor = 0;
		}


		public double GetNonDimFactor(UnitGroupName unitGroupName)
		{
			double nonDimFactor = 0;

			// If not initialized?
			if (this.m_PhiFactor == 0 && this.InitNonDimFactors() == false)
				this.ClearNonDimFactors();

			if (UnitGroupName.IsEqual(unitGroupName, UnitGroupName.PumpFlow))
				nonDimFactor = this.m_PhiFactor;
			else if (UnitGroupName.IsEqual(unitGroupName, UnitGroupName.PumpHead))
				nonDimFactor = this.m_PsiFactor;
			else if (UnitGroupName.IsEqual(unitGroupName, UnitGroupName.PumpNpsh))
				nonDimFactor = this.m_CavitFactor;
			else if (UnitGroupName.IsEqual(unitGroupName, UnitGroupName.PumpPower))
				nonDimFactor = this.m_LambdaFactor;

			// An unknown unit group or a zero factor yields 1. Callers that multiply or divide by
			// it then leave values unchanged instead of zeroing them.
			if (nonDimFactor > 0)
				return nonDimFactor;
			return 1;
		}



		public bool InitNonDimFactors()
		{
			// A parent is required because density, gravity and the speed unit all come from it.
			if (!this.IsParentPumpChar)
				{ string memberFullName = ReflectionLib.GetMethodFullName(1,
				      "Using this method not supported without valid ParentPumpChar.");
				  throw new PcfPumpException(memberFullName);
				}

			double density = this.FluidDensityBU;
			double gravity = this.GravityBU;

			// The factors are cleared before any early return, so a set without impellers keeps no
			// stale factors.
			this.ClearNonDimFactors();
			PcfPumpImpeller headImpObj	= this.HeadImpeller;
			PcfPumpImpeller npshImpObj	= this.NpshImpeller;
			if (headImpObj == null || npshImpObj == null)
				return false;

			double pumpSpeedFactorBU = (this.IsParentPumpChar ? this.ParentPumpChar.UnitConfigPumpChar.UnitSettingPumpSpeed.BaseUnitFact : 1);
			// The choice between axial and radial formulas is made by the head impeller's design.
			// The NPSH impeller supplies only D1 and D0 in the radial branch.
			if (headImpObj.ImpellerDesign == PcfPumpImpellerDesign.Axial)
			{
				// -- NSH stage: Use axial design ----
				double AOutExec		= headImpObj.DaAxialBU;
				double ATotalExec	= headImpObj.DiAxialBU;
				double u2Exec		= Math.PI * AOutExec * this.PumpSpeed / pumpSpeedFactorBU / 60;
				// This is the annular area between the outer and hub diameters. For Da 0.4 m and
				// Di 0.2 m it is (0.16 − 0.04) · π / 4 ≈ 0.094 m².
				double pumpAreaExec	= (AOutExec * AOutExec - ATotalExec * ATotalExec) * Math.PI / 4;
				this.m_PhiFactor	= pumpAreaExec * u2Exec;
				// The axial head factor is u²/2g and is not multiplied by the stage number, unlike
				// the radial branches. For u = 23.6 m/s and g = 9.81 this is ≈ 28.4 m.
				this.m_PsiFactor	= u2Exec * u2Exec / (2 * gravity);
				this.m_LambdaFactor = density * pumpAreaExec * u2Exec * u2Exec * u2Exec / 2000;

				// force type of factoring as u22 / 2g
				this.m_CavitFactor = u2Exec * u2Exec / (2 * gravity);
			}
			else
			{
				// -- Q/H stage: use BU D2Full factoring ---------

				// Reference D2 (H/Q) used: Garvilin PumpCenter PCF always uses D2 for reference. FluidDesigner uses D1 for NM-50-Ns2.
				double d2FullBU		= headImpObj.D2FullBU;
				double b2BU			= headImpObj.B2BU;
				double d1BU			= npshImpObj.D1BU;
				double d0BU			= npshImpObj.D0BU;		// vane root diameter of runner gives smallest area or all stages.

				// u2 is taken at the full-trim D2 despite the "Exec" name, so the factors do not
				// change with trimming. This line reads the field m_PumpSpeed directly, which
				// holds the same value as the PumpSpeed property.
				double u2Exec		= Math.PI * d2FullBU * m_PumpSpeed / pumpSpeedFactorBU / 60;
				double u1BU         = Math.PI * d1BU * this.PumpSpeed / pumpSpeedFactorBU / 60;
				if (this.NonDimReference == PcfNonDimReference.D1)
				{
					// For a D1 reference the area is the inlet annulus between D1 and D0, and head
					// and power scale with the stage number.
					double pumpArea		= (d1BU * d1BU - d0BU * d0BU) * Math.PI / 4;
					this.m_PhiFactor	= pumpArea * u1BU;
					this.m_PsiFactor	= u1BU * u1BU * this.StageNumber / (2 * gravity);
					this.m_LambdaFactor = density * pumpArea * u1BU * u1BU * u1BU * this.StageNumber / 2000;
					
					// force type of factoring as u12 / 2g
					this.m_CavitFactor = u1BU * u1BU / (2 * gravity);
				}
				else 
				{
					// For a D2 reference the area is the outlet passage π · D2 · b2 times the head
					// impeller's stream count. For D2 0.3 m, b2 0.02 m and one stream this is ≈
					// 0.0189 m².
					double pumpArea		= Math.PI * d2FullBU * b2BU * headImpObj.StreamCount;
					this.m_PhiFactor	= pumpArea * u2Exec;
					this.m_PsiFactor	= u2Exec * u2Exec * this.StageNumber / (2 * gravity);
					this.m_LambdaFactor = density * pumpArea * u2Exec * u2Exec * u2Exec * this.StageNumber / 2000;

					// force type of factoring as u12 / 2g
					this.m_CavitFactor = u1BU * u1BU / (2 * gravity);
				}
			}

			// Success needs all four factors to be positive. Any zero diameter, speed, density or
			// gravity makes the build fail.
			return (this.m_PhiFactor > 0 && this.m_PsiFactor > 0 && this.m_LambdaFactor > 0 && this.m_CavitFactor > 0);
		}


		// -- summary --------------------------
		/// <summary>This method is called when a user-display-unit-change is applied to a PumpChar, e.g. on transfer of a CurveSet to NavigatorLib/NSelectLib or
		/// if PcfCalcConfigCurveSet.CalcCurveSetWithDefaults() is applied.</summary>
		// ---------------------------
		public bool ConvertDimensionUnits(UnitConfig oldUnitConfig, UnitConfig newUnitConfig, ErrorInfo errInfo)
		{
			// -- head impeller stage --
			foreach (PcfPumpImpeller headImpObj in this.PumpImpellers)
			{
				// New.BaseUnit = Old.Value*(Old.BaseUnitFact/New.BaseUnitFact)
				double changeRatio = newUnitConfig.UnitSettingDimension.BaseUnitFact / oldUnitConfig.UnitSettingDimension.BaseUnitFact;
				headImpObj.ChangeDimensions(changeRatio);
				headImpObj.DimensionUnitSign = newUnitConfig.UnitSettingDimension.UnitSign;
			}

			// -- diffusers --
			foreach (PcfPumpDiffuser pumpDiffuser in this.PumpDiffusers)
			{
				double changeRatio = newUnitConfig.UnitSettingDimension.BaseUnitFact / oldUnitConfig.UnitSettingDimension.BaseUnitFact;
				pumpDiffuser.ChangeDimensions(changeRatio);
				pumpDiffuser.DimensionUnitSign = newUnitConfig.UnitSettingDimension.UnitSign;
			}

			return true;
		}

		// -- summary --------------------------
		/// <summary>Used by PcfPumpCurveSetCalcParams.SystemCharDispAlig_InitAfterHydUnitChanged().
		/// Returns 1 if it was not possible to calculate factor. Probably because of missing non-dim factors.</summary>
		// ---------------------------
		public double GetHydraulicUnitConversionFactor(UnitSetting sourceUnitSetting, UnitSetting destUnitSetting)
		{
			if (!UnitGroupName.IsEqual(sourceUnitSetting.UnitGroupName, destUnitSetting.UnitGroupName))
				return 1;

			Unit sourceUnit	= sourceUnitSetting.Unit;
			Unit destUnit	= destUnitSetting.Unit;

            if (sourceUnit == null || destUnit == null)
                return 1;

			// Dimensional to non-dimensional: the value is first brought to base units and then
			// divided by the non-dim factor. Both conversions use the source unit group's factor.
			// Two non-dimensional units give 1.
			if (!sourceUnit.IsNonDim && destUnit.IsNonDim)
                return (1 / (this.GetNonDimFactor(sourceUnitSetting.UnitGroupName) * sourceUnit.BaseUnitFact));
			else if (sourceUnit.IsNonDim && !destUnit.IsNonDim)
                return (this.GetNonDimFactor(sourceUnitSetting.UnitGroupName) * destUnit.BaseUnitFact);
			else if (!sourceUnit.IsNonDim && !destUnit.IsNonDim)
                return (destUnit.BaseUnitFact / sourceUnit.BaseUnitFact);
			else
			    return 1;
		}

		// -- summary --------------------------
		// Fluid type of the pump inlet fluid properties (or curve set fluid properties) of the parent PumpChar.<NL></NL>
		// Returns None if parent PumpChar does not exist or if no fluid properties are defined.
		// -------------------------------------
		// Used by NPLib API only. 
		//--------------------------------------
		public PcfFluidType FluidType
		{ 
			get
			{
				if (this.ParentPumpChar !=null)
				{
					// The parent's pump-inlet fluid takes precedence. The set's own fluid is used
					// only when the parent has none. The density, gravity and temperature getters
					// below follow the same order.
					if (this.ParentPumpChar.FluidPropertiesPumpInlet != null)
						return this.ParentPumpChar.FluidPropertiesPumpInlet.FluidType;
					else if (this.CurveSetFluidProperties != null)
						return this.CurveSetFluidProperties.FluidType;
				}

				return PcfFluidType.None;
			}
		}

		// -- summary --------------------------
		/// <summary>Convert fluid density configured in ParentPumpChar user display unit to value in base unit.<NL></NL>
		/// Returns 0 if parent PumpChar does not exist or if fluid density is not defined.</summary>
		// -------------------------------------
		public double FluidDensityBU
		{ 
			get
			{
				if (this.ParentPumpChar != null)
				{
                    if (this.ParentPumpChar.FluidPropertiesPumpInlet != null)
                        return this.ParentPumpChar.UnitConfigPumpChar.UnitSettingFluidDensity.ToBaseUnitValue(this.ParentPumpChar.FluidPropertiesPumpInlet.Density);
                    else if (this.CurveSetFluidProperties != null)
                        return this.ParentPumpChar.UnitConfigPumpChar.UnitSettingFluidDensity.ToBaseUnitValue(this.CurveSetFluidProperties.Density);
				}

				return 0;
			}
		}

		// -- summary --------------------------
		/// <summary>Convert gravity configured in ParentPumpChar user display unit to value in base unit.<NL></NL>
		/// Returns 0 if parent PumpChar does not exist or if gravity is not defined.</summary>
		// --------------------------------------
		public double GravityBU
		{ 
			get
			{
				if (this.ParentPumpChar != null)
				{
                    if (this.ParentPumpChar.FluidPropertiesPumpInlet != null)
                        return this.ParentPumpChar.UnitConfigPumpChar.UnitSettingGravity.ToBaseUnitValue(this.ParentPumpChar.FluidPropertiesPumpInlet.Gravity);
                    else if (this.CurveSetFluidProperties != null)
                        return this.ParentPumpChar.UnitConfigPumpChar.UnitSettingGravity.ToBaseUnitValue(this.CurveSetFluidProperties.Gravity);
				}

				return 0;
			}
		}

		// -- summary --------------------------
		// Convert fluid temperature configured in ParentPumpChar user display unit to value in base unit.<NL></NL>
		// Returns 0 if parent PumpChar does not exist or if temperature is not defined.
		// ----------------------------------------
		public double FluidTemperatureBU
		{ 
			get
			{
				if (this.ParentPumpChar != null)
				{
                    if (this.ParentPumpChar.FluidPropertiesPumpInlet != null)
                        return this.ParentPumpChar.UnitConfigPumpChar.UnitSettingFluidTemperature.ToBaseUnitValue(this.ParentPumpChar.FluidPropertiesPumpInlet.Temperature);
                    else if (this.CurveSetFluidProperties != null)
                        return this.ParentPumpChar.UnitConfigPumpChar.UnitSettingFluidTemperature.ToBaseUnitValue(this.CurveSetFluidProperties.Temperature);
				}

				return 0;
			}
		}

		// -- summary --------------------------
		// Delete all calculated dependent power and eta pump curves.<NL>
		// Used by: PcfPumpCurveSet.CreateDependentPowerOrEtaPumpCurve() and by framework in CurveSet...Flow-Rate-Set
		// -----------------------------------------
		public void DeleteDependentPowerAndEtaPumpCurves()
		{
			this.DeletePumpCurves(PcfPumpDataOrigin.Calculated_Dependent, PcfPumpCurveType.Power);
			this.DeletePumpCurves(PcfPumpDataOrigin.Calculated_Dependent, PcfPumpCurveType.Eta);
		}

		// -- summary --------------------------
		// Create a calculated power or eta pump curve.<NL>
		// Called using FlowRateRangeDef and from dependency checks (IPerfCalcCalcResultCheck), excplicitetly after calculations or due to eta curve break events.
		// -- implementation --
		// If an eta pump curve exists a dependent power curve is created, otherwise if a power pump curve exists a dependent eta curve is created.
		// ------------------------------------------
		public bool CreateDependentPowerOrEtaPumpCurve(ErrorInfo errInfo)
		{
			// Old dependent curves are removed first. An efficiency curve found afterwards is then
			// an independent one, and power is rebuilt from it rather than from a stale dependent
			// curve.
			this.DeleteDependentPowerAndEtaPumpCurves();

			// try Eta first
			if (this.EtaPumpCurve != null)
				return (this.CreateAndAddDependentPumpCurve(PcfPumpCurveType.Power, 0, 100, errInfo) != null);

			// try Power then
			if (this.PowerPumpCurve != null)
				return (this.CreateAndAddDependentPumpCurve(PcfPumpCurveType.Eta, 0, 100, errInfo) != null);

			// Having neither curve counts as success, so callers do not report an error for sets
			// without power or efficiency.
			return true;	// power & eta curve may be absent => no problem, return true.
		}

		/// <summary>Create a calculated power, eta or Nq pump curve.<NL>
		/// The curve is added to the PumpCurves collection.<NL>
		/// Returns null if failed.<NL>
		/// </summary>
		public PcfPumpCurve CreateAndAddDependentPumpCurve(PcfPumpCurveType depCurveType, double flowMinPercent, double flowMaxPercent, ErrorInfo errInfo)
		{
			PcfDependentPumpCurveStatus depPumpCurveStatus;
			return this.CreateAndAddDependentPumpCurve(depCurveType, flowMinPercent, flowMaxPercent, errInfo, out depPumpCurveStatus);
		}

		/// <summary>Create a calculated power, eta or Nq pump curve.<NL>
		/// The curve is added to the PumpCurves collection.<NL>
		/// If curve cannot be calculated returns null. Sets status of dependency calculation in depPumpCurveStatus [added, unchanged or deleted].</summary>
		public PcfPumpCurve CreateAndAddDependentPumpCurve(PcfPumpCurveType depCurveType, double flowMinPercent, double flowMaxPercent, ErrorInfo errInfo, out PcfDependentPumpCurveStatus depPumpCurveStatus)
		{
			depPumpCurveStatus = PcfDependentPumpCurveStatus.None;

			if (!this.IsParentPumpChar)
			{
				string memberFullName = ReflectionLib.GetMethodFullName(1, 
				"Using this method not supported without valid ParentPumpChar."
				);
				throw new PcfPumpException(memberFullName);
			}

			// No dependent curve is touched while take-off curves exist, and the status is
			// Unchanged.
			if (this.FindPumpCurves(PcfPumpCurveType.Head_TakeOff, PcfPumpCurveType.Eta_TakeOff, PcfPumpCurveType.Power_TakeOff).Count > 0)
			{
				if (errInfo != null)
					errInfo.AddMessage("Dependency calculations not allowed if CurveSet contains any takeoff PumpCurves.");

				// no action taken !
				depPumpCurveStatus = PcfDependentPumpCurveStatus.Unchanged;
				return null;
			}

            //
			PcfPumpCurve headPumpCurve = this.HeadPumpCurve;
			if (headPumpCurve == null)
			{
				if (errInfo != null)
                    errInfo.AddMessage("Cannot find Head PumpCurve to create {0} PumpCurve.", EnumLib.GetDisplayText(depCurveType));
			    depPumpCurveStatus = PcfDependentPumpCurveStatus.Unchanged;
				return null;
			}

            //
            double fluidDensity = this.FluidDensityBU;
			double gravity  = this.GravityBU;
			// Both values feed the power and efficiency formulas. Zero or missing fluid data stops
			// the method before anything is deleted.
			if (fluidDensity <= 0 || gravity <= 0)
			{
				if (errInfo != null)
					errInfo.AddMessage("Cannot create dependent {0} curve.<NL>Either Fluid Density or Gravity has an invalid value.", depCurveType);
				depPumpCurveStatus = PcfDependentPumpCurveStatus.Unchanged;
				return null;
			}

			// Always delete dependent curve (and clean-up mess !) even if it happend that we fail to create the new one (below !)
			bool isDeleted = this.DeletePumpCurves(PcfPumpDataOrigin.Calculated_Dependent, depCurveType);

			UnitConfig unitConfig = this.ParentPumpChar.UnitConfigPumpChar;

			if (depCurveType == PcfPumpCurveType.Power)
			{
				// -- Power = RHO * g * Q * H / Eta --
                PcfPumpCurve etaPumpCurve = this.EtaPumpCurve;
				if (etaPumpCurve == null)
				{
					if (errInfo != null)
                        errInfo.AddMessage("Cannot find Efficiency PumpCurve.");
				    depPumpCurveStatus = isDeleted ? PcfDependentPumpCurveStatus.Deleted : PcfDependentPumpCurveStatus.Unchanged;
					return null;
				}

				PcfPumpCurve depPumpCurve = new PcfPumpCurve(PcfPumpCurveType.Power, PcfPumpDataOrigin.Calculated_Dependent, unitConfig.UnitSettingPumpFlow, unitConfig.UnitSettingPumpPower);
				if (PcfPumpCurveCalculator.CalcDependentPowerPumpCurve(this, headPumpCurve, etaPumpCurve, fluidDensity, gravity, depPumpCurve, errInfo))
				{
					this.PumpCurves.Add(depPumpCurve);
					// The collection is re-sorted after each add, so curve order depends on
					// OrderNo and not on insertion time.
					this.PumpCurves.Sort_ByOrderNo();
				    depPumpCurveStatus = PcfDependentPumpCurveStatus.Added;
					return depPumpCurve;
				}
			}
			else if (depCurveType == PcfPumpCurveType.Eta)
			{
				// -- Eta = RHO * Q * H * g / P --
				PcfPumpCurve powerPumpCurve = this.PowerPumpCurve;
				if (powerPumpCurve == null)
				{
					if (errInfo != null)
                        errInfo.AddMessage("Cannot find power PumpCurve.");
				    depPumpCurveStatus = isDeleted ? PcfDependentPumpCurveStatus.Deleted : PcfDependentPumpCurveStatus.Unchanged;
					return null;
				}

				PcfPumpCurve depPumpCurve = new PcfPumpCurve(PcfPumpCurveType.Eta, PcfPumpDataOrigin.Calculated_Dependent, unitConfig.UnitSettingPumpFlow, unitConfig.UnitSettingPumpEfficiency);
				if (PcfPumpCurveCalculator.CalcDependentEtaPumpCurve(this, headPumpCurve, powerPumpCurve, fluidDensity, gravity, depPumpCurve, errInfo))
				{
					this.PumpCurves.Add(depPumpCurve);
					this.PumpCurves.Sort_ByOrderNo();
				    depPumpCurveStatus = PcfDependentPumpCurveStatus.Added;
					return depPumpCurve;
				}
			}
			else if (depCurveType == PcfPumpCurveType.Nq)
			{
				PcfPumpCurve depPumpCurve = new PcfPumpCurve(PcfPumpCurveType.Nq, PcfPumpDataOrigin.Calculated_Dependent, unitConfig.UnitSettingPumpFlow, unitConfig.UnitSettingPumpSpecificSpeed);
				// Nq is computed only over the flowMin to flowMax percentage range. Callers in
				// this class pass 0 to 100.
				if (PcfPumpCurveCalculator.CalcDependentNqPumpCurve(this, headPumpCurve, depPumpCurve, flowMinPercent, flowMaxPercent, errInfo))
				{
					this.PumpCurves.Add(depPumpCurve);
					this.PumpCurves.Sort_ByOrderNo();
				    depPumpCurveStatus = PcfDependentPumpCurveStatus.Added;
					return depPumpCurve;
				}
			}
			else if (errInfo != null)
			{
				errInfo.AddError("Cannot create dependent pump curve of CurveType = {0}.", depCurveType);
			}
				
			depPumpCurveStatus = isDeleted ? PcfDependentPumpCurveStatus.Deleted : PcfDependentPumpCurveStatus.Unchanged;
			return null;
		}


		// -- summary --------------------------
		// REMARKS
		// This method is used by NPumpLib API only. 
		// -------------------------------
		public PcfPumpCurve SwapDependentPumpCurve(PcfPumpCurveType swapCurveType, ErrorInfo errInfo)
		{
			PcfPumpCurve depPumpCurve = null;
			PcfPumpCurve nonDepPumpCurve = null;
			
			if (swapCurveType == PcfPumpCurveType.Eta)
			{
				depPumpCurve = this.FindPumpCurve(PcfPumpCurveType.Eta, PcfPumpDataOrigin.Calculated_Dependent);
				nonDepPumpCurve = this.FindPumpCurve(PcfPumpCurveType.Power, PcfPumpDataOrigin.BasePoints);
			}
			else if (swapCurveType == PcfPumpCurveType.Power)
			{
				depPumpCurve = this.FindPumpCurve(PcfPumpCurveType.Power, PcfPumpDataOrigin.Calculated_Dependent);
				nonDepPumpCurve = this.FindPumpCurve(PcfPumpCurveType.Eta, PcfPumpDataOrigin.BasePoints);
			}
			else
			{
				if (errInfo != null)
					errInfo.AddError("Invalid use of method.");
				return null;
			}

			if (depPumpCurve != null && nonDepPumpCurve != null)
			{
				// Change source of power for calculation of eta
				depPumpCurve.DataOrigin = PcfPumpDataOrigin.BasePoints;

				// Calculate FitUserPoints
				PcfPumpCurveCalculator.DoAutoCurveFitting(depPumpCurve, null);

				// Always delete old non-dependent curve group, then recalc it as dependent curve
				this.DeletePumpCurves(nonDepPumpCurve.CurveGroup);

				PcfPumpCurve pcfPumpCurve = this.CreateAndAddDependentPumpCurve(nonDepPumpCurve.CurveType, 0, 100, errInfo);
				if (pcfPumpCurve != null)
					return depPumpCurve;
				// On failure the promoted curve stays as base points, but the counterpart is gone.
				return null;
			}
			
			if (errInfo != null)
				errInfo.AddError("Cannot find all PumpCurves that are required for swapping.");

			return null;
		}




		// -- summary --------------------------
		// Call this one from frames TranslateGraphicsObject etc.
		// -------------------------------------------
		public void LinkToCrdAreas(CrdSystem crdSys)
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				pumpCurve.LinkToCrdArea(crdSys);
		}

		// -- summary -----------------------------
		// Call this one from DataView... if is done before first drawing of axis and curves. OTHERWISE USE TranslateGraphicsObject() instead !
		// ---------------------
		public void MapToCrdAreaXYDataRanges()
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				pumpCurve.MapToCrdAreaXYDataRange();
		}


		/// <summary>Used by frame controls (NSelectLib) only. Return true if any curve found at XY.</summary>
		public bool FindFromXY(float worldPosX, float worldPosY)
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (pumpCurve.FindFromXY(worldPosX, worldPosY))
					return true;
			return false;
		}

		/// <summary>Used by frame controls (NSelectLib) only. Return true if any curve found in box.</summary>
		public bool FindFromBox(RectangleWorld rectWorld)
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (pumpCurve.FindFromBox(rectWorld))
					return true;
			return false;
		}

		/// <summary>Used by frame controls (NSelectLib) only.<NL>
		/// Use this method to search for the first pump curve at worldPos.<NL>
		/// The found pump curve is added to objSelector.FoundObjects.
		/// True if any pump curve is found at worldPos.<NL></NL>
		/// REMARKS<NL>
		/// This method will not fail if a pump curve is ticked as hidden (PcfPumpCurveCollection.HiddenObject).<NL>
		/// Handling of hidden curves must be done by calling application (in UpdateData of CurveSet views e.g. REMOVE CURVES BREFORE CALLING THIS METHOD ! Otherwise hidden curves are found !).<NL>
		/// </summary>
		public bool FindPumpCurveFromXY(float worldPosX, float worldPosY, ObjectSelector objSelector)
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
			{
				if (pumpCurve.FindFromXY(worldPosX, worldPosY))
				{
					// Only the first curve hit is added. Overlapping curves underneath are not
					// reported.
					objSelector.FoundObjects.Add(pumpCurve);
					return true;
				}
			}
			return false;
		}


		/// <summary>Used by frame controls only.<NL>
		/// Use this method to search for all pump curves found within the box.<NL>
		/// Returns the still incomplete or complete objSelector object.
		/// True if any pump curve is found any curve within the box.<NL></NL>
		/// REMARKS<NL>
		/// This method will not fail if a pump curve is ticked as hidden (PcfPumpCurveCollection.HiddenObject).<NL>
		/// Handling of hidden curves must be done by calling application (in UpdateData of CurveSet views e.g. REMOVE CURVES BREFORE CALLING THIS METHOD ! Otherwise hidden curves are found !).<NL>
		/// </summary>
		public bool FindPumpCurvesFromBox(RectangleWorld rectWorld, ObjectSelector objSelector)
		{
			bool isSelected = false;
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				if (pumpCurve.FindFromBox(rectWorld))
				{
					objSelector.FoundObjects.Add(pumpCurve);
					isSelected = true;
				}
			return isSelected;
		}


		// -- summary --------------------------
		/// <summary>Set show hidden mode for all pump curves.</summary>
		// --------------------------
		public void ShowHiddenObjects(bool showHidden)
		{
			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				pumpCurve.ShowHidden = showHidden;
		}


		// -- summary --------------------------
		/// <summary>Property IsShadowed.</summary>
		// --------------------------
		public bool IsShadowed
		{
			get { return this.m_IsShadowed; }
			set { this.m_IsShadowed = value; }
		}

		/// <summary>Property ShadowColor.</summary>
		public Color ShadowColor
		{
			get	{ return this.m_ShadowColor; }
			set { this.m_ShadowColor = value; }
		}



		// -- drawing ------------------------
		public void Draw(Graphics gfx)
		{
			this.Draw(gfx, Color.Empty);
		}

		public void Draw(Graphics gfx, Color swapColor)
		{
			// Shadowing is a static setting on GraphicsSupport, shared by all drawing. It is
			// switched off after this set's curves are drawn so other sets draw normally.
			if (this.IsShadowed)
				{ GraphicsSupport.IsShadowed = true;  GraphicsSupport.ShadowColor = this.ShadowColor; }

			foreach (PcfPumpCurve pumpCurve in this.PumpCurves)
				pumpCurve.Draw(gfx, swapColor);

			// The reset runs even when the set was not shadowed. It also clears a flag another
			// caller may have set before this call.
			GraphicsSupport.IsShadowed = false;
		}



		#region IXmlIO Members

		// -- summary --------------------------
		/// <summary>Store persisting members in passed xElement (XmlElement) object.</summary>
		public void ToXml(XmlElement xElement)
		{
			try
			{
				// Attributed members are written first, then the child collections under fixed
				// element names. FromXml reads the same names.
				XmlLib.WriteObjectToXmlElement(this, xElement);

				this.PumpCurves.ToXml(XmlLib.AddChildElement(xElement, "PumpCurves"), "PumpCurve");
				this.PumpImpellers.ToXml(XmlLib.AddChildElement(xElement, "PumpImpellers"), "PumpImpeller");
				this.PumpDiffusers.ToXml(XmlLib.AddChildElement(xElement, "PumpDiffusers"), "PumpDiffuser");

				// Optional parts are written only when present. FromXml treats a missing element
				// as null.
				if (this.CurveSetFluidProperties != null)
					this.CurveSetFluidProperties.ToXml(XmlLib.AddChildElement(xElement, "CurveSetFluidProperties"));
				if (this.SourceCurveSetInfos != null)
					this.SourceCurveSetInfos.ToXml(XmlLib.AddChildElement(xElement, "SourceCurveSetInfos"), "SourceCurveSetInfo");
				if (this.CurveSetCalcParams != null)
					this.CurveSetCalcParams.ToXml(XmlLib.AddChildElement(xElement, "CurveSetCalcParams"));
			}
			catch (PcfPumpException)
			{ throw; }
			catch (Exception ex)
			{
				throw new PcfPumpException(ex);
			}
		}

		// -- summary --------------------------
		/// <summary>Retrieve persisting members from passed xElement (XmlElement) object.</summary>
		public void FromXml(XmlElement xElement)
		{
			if (xElement == null)
				return;

			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);

				this.PumpCurves.FromXml(XmlLib.GetChildElement(xElement, "PumpCurves"), "PumpCurve");
				this.PumpImpellers.FromXml(XmlLib.GetChildElement(xElement, "PumpImpellers"), "PumpImpeller");
				this.PumpDiffusers.FromXml(XmlLib.GetChildElement(xElement, "PumpDiffusers"), "PumpDiffuser");

				// Each optional member is reset before it is read. XML without that element clears
				// any value left from before.
				this.m_CurveSetFluidProperties = null;
				XmlElement childElement = XmlLib.GetChildElement(xElement, "CurveSetFluidProperties");
				if (childElement != null)
				{
					this.m_CurveSetFluidProperties = new PcfFluidProperties();
					this.m_CurveSetFluidProperties.FromXml(childElement);
				}

				this.m_SourceCurveSetInfos = null;
				childElement = XmlLib.GetChildElement(xElement, "SourceCurveSetInfos");
				if (childElement != null)
				{
					this.m_SourceCurveSetInfos = new PcfSourceCurveSetInfoCollection();
					this.m_SourceCurveSetInfos.FromXml(childElement, "SourceCurveSetInfo");
				}

				this.m_CurveSetCalcParams = null;
				childElement = XmlLib.GetChildElement(xElement, "CurveSetCalcParams");
				if (childElement != null)
				{
					this.m_CurveSetCalcParams = new PcfPumpCurveSetCalcParams();
					this.m_CurveSetCalcParams.FromXml(childElement);
				}
			}
			catch (PcfPumpException)
			{ throw; }
			catch (Exception ex)
			{
				throw new PcfPumpException(ex);
			}
		}

		#endregion


		// -- summary --------------------------
		/// <summary>ObjectCategory for curve set types.</summary>
		// --------------------------------
		public static PcfObjectCategory GetObjectCategory(PcfPumpCurveSetType curveSetType)
		{
			// The category comes from an attribute on the enum field. An enum value without that
			// attribute maps to None.
			FieldInfo fieldInfo = typeof(PcfPumpCurveSetType).GetField(curveSetType.ToString());
			object[] attribs = fieldInfo.GetCustomAttributes(typeof(PcfObjectCategoryAttribute), false);
			if (attribs.Length > 0)
				return ((PcfObjectCategoryAttribute)attribs[0]).ObjectCategory;
			return PcfObjectCategory.None;

		}


		/// <summary>
		/// Used by a frame-app that wishes to create a new curve set from the one passed by the sourceCurveSet parameter.<NL>
		/// Returns NULL if not successful (check parameters).<NL>
		/// Default display from source curves apply.<NL>
		/// New CurveSet is initialized with BEP specific points.<NL>
		/// Do not forget to set: <NL>
		///   - newCurveSet.ParentPumpChar<NL>
		///   - newCurveSet.DisplayTitle<NL>
		///   - and if required display properties for the new curveSet.
		/// </summary>
		// ------------------------------------------
		public static PcfPumpCurveSet CreateParallelPumpCurveSet(PcfPumpCurveSet sourceCurveSet, int parallelPumpNumber, ErrorInfo errInfo)
		{
			// Values of 1 or less are refused, because a single pump needs no parallel variant.
			if (parallelPumpNumber <= 1)
			{
				if (errInfo != null)
					errInfo.AddError("Method cannot be used for parameter parallelPumpNumber = {0}.", parallelPumpNumber);
				return null;
			}

			try
			{
				double flowFactor = parallelPumpNumber;
				double headFactor = 1;

				// Clone the pump curve set
				PcfPumpCurveSet curveSet	= sourceCurveSet.CloneObjectGraph();

				// -- remove old specific points ----
				curveSet.DeleteSpecificPoints_ByPointType(PcfPumpPointType.Design, PcfPumpPointType.Operating);

				// -- apply x-y panning to parallel curve set -----
				foreach (PcfPumpCurve pumpCurve in curveSet.PumpCurves)
				{
					// Flow is multiplied by the pump count on every curve. Only power curves are
					// multiplied on Y. For two pumps, 100 at 50 m becomes 200 at 50 m, and 30 kW
					// becomes 60 kW.
					if (pumpCurve.CurveGroup == PcfPumpCurveGroup.PowerCurves)
						headFactor = parallelPumpNumber;
					else
						headFactor = 1;

					foreach (XYCurve xyCurve in pumpCurve.XYCurves)
						xyCurve.ChangePoints(flowFactor, headFactor, 0, 0);
				}

				// -- assign new specific points ----
				curveSet.FlowBEP = sourceCurveSet.FlowBEP * flowFactor;
				curveSet.CreateAllBEPSpecificPoints(curveSet.FlowBEP, false);

				// -- set properties that supply for parallelPumpCurveSet type ---
				if (curveSet.CurveSetCalcParams == null)
					curveSet.CurveSetCalcParams = new PcfPumpCurveSetCalcParams();
				curveSet.CurveSetCalcParams.ParallelPumpNumber = parallelPumpNumber;

				return curveSet;
			}
			catch (Exception ex)
			{
				if (errInfo != null)
					errInfo.AddException(ex);
				return null;
			}
		}
	}
}

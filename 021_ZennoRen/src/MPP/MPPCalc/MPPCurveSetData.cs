/*
 * Holds one curve set as read from a point file: the non-dimensional reference, the flow at the
 * best efficiency point, the curve point table, and the impeller and diffuser collections of the
 * stages. The table and both collections are created with the object and exposed read-only, so
 * loading fills these same instances instead of replacing them. ToXml first writes the object's
 * own persisted values into the given element and then one named child element per part. FromXml
 * reads the same child names back, so the two lists of names must change together. Errors surface
 * as PcfPumpException.
 */
using System;
using System.Xml;

using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
	//===========================================================================================
	/// <summary>
	/// Klasse für Curve-Set-Daten wie in Point-Files:
	/// 	"__BASIC DATA_____" 
	///		"CurvePoint____" TABLE: GLR,Press_BU,PowerLoss,Efficiency + ColorMap + ContourMap. alle Angaben BU_100p.
	/// 	"__PARAMETERS_____"
	/// 	"__Header_________" Derzeit nicht genutzt.
	/// 	"__GeometryBlock__" Für alle Stages (: Impellers, Diffusers) DefaultSpecificSpeed und DefaultNPSH3Act.
	/// </summary>
	internal class MPPCurveSetData : PcfBase, IXmlIO
	{
		//-------------------------------------------------------------------------------------

		PcfNonDimReference m_NonDimReference;
		
		double m_FlowBEP;

		/// <summary>
		/// Created here and never reassigned in this class, so CurvePointTable does not return
		/// null.
		/// </summary>
		MPPCurvePointTable m_CurvePointTable = new MPPCurvePointTable();

		PcfPumpImpellerCollection m_PumpImpellers = new PcfPumpImpellerCollection();
		PcfPumpDiffuserCollection m_PumpDiffusers = new PcfPumpDiffuserCollection();

		//-------------------------------------------------------------------------------------

		public MPPCurveSetData()
		{
		}

		//-------------------------------------------------------------------------------------

		[Persist]
		public PcfNonDimReference NonDimReference
		{
			get { return m_NonDimReference; }
			set { m_NonDimReference = value; }
		}
		[Persist]
		public double FlowBEP
		{
			get { return m_FlowBEP; }
			set { m_FlowBEP = value; }
		}

        /// <summary>
        /// unverändertes Original des aus einem BCF-File eingelesenen CurvePointTable
        /// </summary>
        public MPPCurvePointTable CurvePointTable
		{
			get { return m_CurvePointTable; }
		}

		public PcfPumpImpellerCollection PumpImpellers
		{
			get { return m_PumpImpellers; }
		}
		public PcfPumpDiffuserCollection PumpDiffusers
		{
			get { return m_PumpDiffusers; }
		}
        //-------------------------------------------------------------------------------------

        public void ToXml(XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
			
				this.CurvePointTable.ToXml(XmlLib.AddChildElement(xElement, "CurvePointTable"));
				// The second argument names each item's child element. FromXml must pass the same
				// name, PumpImpeller, to find the items again.
				this.PumpImpellers.ToXml(XmlLib.AddChildElement(xElement, "PumpImpellers"), "PumpImpeller");
				this.PumpDiffusers.ToXml(XmlLib.AddChildElement(xElement, "PumpDiffusers"), "PumpDiffuser");
			}
			catch (PcfPumpException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new PcfPumpException(e);
			}
		}
		
		public void FromXml(XmlElement xElement)
		{
			if (xElement == null)
			{
				return;
			}

			try
			{
				// Own values are read first, then the parts. The table and the collections are
				// read from children located by name directly under this element.
				XmlLib.InitObjectFromXmlElement(this, xElement);

				this.CurvePointTable.FromXml(XmlLib.GetChildElement(xElement, "CurvePointTable"));
                this.PumpImpellers.FromXml(XmlLib.GetChildElement(xElement, "PumpImpellers"), "PumpImpeller");
                this.PumpDiffusers.FromXml(XmlLib.GetChildElement(xElement, "PumpDiffusers"), "PumpDiffuser");
            }
			catch (PcfPumpException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new PcfPumpException(e);
			}
		}
		
		//-------------------------------------------------------------------------------------
	}
}

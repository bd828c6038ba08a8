/*
 * Base for correction definitions: it keeps the correction method and the parameter sets that a
 * definition reads its coefficients from, with lookups by set type and name, and it round-trips
 * through XML. ToXml writes the sets under an MPPParamSets child with MPPParamSet entries, and
 * FromXml reads those same names back, so the two must stay in step.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCorrectionCalc
{
  internal abstract class MPPCorrectionDefBase : PcfBase
	{
    private MPPCorrectionMethod m_CorrectionMethod;
    private MPPParamSetCollection m_ParamSets = new MPPParamSetCollection();

    public MPPCorrectionDefBase()
    {
    }
    [Persist(IsXmlAttribute = true)]
    public MPPCorrectionMethod CorrectionMethod { get { return m_CorrectionMethod; } set { m_CorrectionMethod = value; } }

    public MPPParamSetCollection ParamSets { get { return m_ParamSets; } }

    #region API Methods
    /// <summary>
    /// Returns the first set that matches both type and name, using a case-sensitive, culture-aware
    /// comparison. When none matches, it records an error in errInfo and returns null, so errInfo
    /// must not be null.
    /// </summary>
    public MPPParamSet GetParamSet(MPPParamSetType paramSetType, string paramSetName, ErrorInfo errInfo)
    {
      foreach (MPPParamSet paramSet in this.ParamSets)
      {
        if (paramSet.ParamSetType == paramSetType && string.Compare(paramSet.Name, paramSetName) == 0) return paramSet;
      }
      errInfo.AddError("Cannot find ParamSet for paramSetType = {0} and paramSetName = {1}.", paramSetType, paramSetName);
      return null;
    }
    /// <summary>
    /// Ignores names and returns the first set of the given type, or null without reporting any
    /// error.
    /// </summary>
    public MPPParamSet FindParamSet(MPPParamSetType paramSetType)
    {
      foreach (MPPParamSet paramSet in this.ParamSets)
      {
        if (paramSet.ParamSetType == paramSetType) return paramSet;
      }
      return null;
    } 
    #endregion


    #region IXmlIO members
		public void ToXml(XmlElement xElement)
		{
			try
			{
        XmlLib.WriteObjectToXmlElement(this, xElement);

        // The separator text differs for Radial, whose definition reads no parameter sets, and
        // warns the other methods that item names are looked up from code.
        XmlLib.AddSeparator(xElement, new string('=', 80));
        if (this.CorrectionMethod == MPPCorrectionMethod.Radial)
        {
          XmlLib.AddSeparator(xElement, "No MPPParamSets required.");
        }
        else
        {
          XmlLib.AddSeparator(xElement, "IMPORTANT: do not change MPPParamItem Name without synchronization with source code.");
        }
        XmlLib.AddSeparator(xElement, new string('=', 80));
        this.ParamSets.ToXml(XmlLib.AddChildElement(xElement, "MPPParamSets"), "MPPParamSet");
			}
			catch (PcfPumpException) { throw; }
			catch (Exception e) { throw new PcfPumpException(e); }
		}
		public void FromXml(XmlElement xElement)
		{
			if (xElement == null) return;
			try
			{
        XmlLib.InitObjectFromXmlElement(this, xElement);
        this.ParamSets.FromXml(XmlLib.GetChildElement(xElement, "MPPParamSets"), "MPPParamSet");
			}
			catch (PcfPumpException) { throw; }
			catch (Exception e) { throw new PcfPumpException(e); }
		}	
		#endregion
  }
}

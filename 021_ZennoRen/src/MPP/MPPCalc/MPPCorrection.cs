/*
 * Stores a correction method and two multiplicative impeller factors, all marked for XML
 * persistence, and combines the factors into a correction that scales with flowSTAR. The attached
 * IMPPCorrectionDef carries no Persist attribute, unlike the other properties. Failures other than
 * PcfPumpException are wrapped in a PcfPumpException.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;
using ZennoRen.MPP.MPPCorrectionCalc;

namespace ZennoRen.MPP.MPPCalc
{
  internal class MPPCorrection : PcfBase, IXmlIO
  {
    private MPPCorrectionMethod m_CorrectionMethod;
    private double m_FactorImpellerSize = 1.0;
    private double m_FactorImpellerGap = 1.0;
    private IMPPCorrectionDef m_IMPPCorrectionDef;

		public MPPCorrection()
		{ }

    [Persist(IsXmlAttribute=true)]
    public MPPCorrectionMethod CorrectionMethod { get { return m_CorrectionMethod; } set { m_CorrectionMethod = value; } }

    [Persist]
    public double FactorImpellerSize { get { return m_FactorImpellerSize; } set { m_FactorImpellerSize = value; } }
    [Persist]
    public double FactorImpellerGap { get { return m_FactorImpellerGap; } set { m_FactorImpellerGap = value; } }

    public IMPPCorrectionDef IMPPCorrectionDef { get { return m_IMPPCorrectionDef; } set { m_IMPPCorrectionDef = value; } }
    
    /// <summary>
    /// Interpolates linearly between 1.0 at flowSTAR = 0 and the factor product at flowSTAR = 1;
    /// e.g. size 1.1 and gap 0.9 give a product of 0.99, so flowSTAR 0.5 yields (0.99 - 1) * 0.5 +
    /// 1 = 0.995.
    /// </summary>
    public double GetSizeGapFactor(double flowSTAR)
    {
      return (FactorImpellerSize * FactorImpellerGap - 1.0) * flowSTAR + 1.0;
    }

    #region IXmlIO members

    public void ToXml(XmlElement xElement)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);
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
      }
      catch (PcfPumpException) { throw; }
      catch (Exception e) { throw new PcfPumpException(e); }
    }
    #endregion
  }
}

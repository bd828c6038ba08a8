/*
 * Provides the radial correction definition, a closed-form factor that needs no parameter sets,
 * and the collection that loads every correction definition from XML. For each child element, the
 * collection picks a concrete definition class from its CorrectionMethod attribute, lets it read
 * its own element and then calls Init, so each definition is ready once loading ends.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;
using System.Linq.Expressions;

namespace ZennoRen.MPP.MPPCorrectionCalc
{
  internal sealed class MPPCorrectionDef_Radial : MPPCorrectionDefBase, IMPPCorrectionDef
  {
    public MPPCorrectionDef_Radial()
      : base()
    {
    }

    public void Init()
    {
    }

    #region IMPPCorrectionDef members
    public bool GetEcFactor(double flowSTAR, double rhoSTAR, double alpha, double rhoRef, ref double EcFactor, ErrorInfo errInfo)
    {
      // Accepted inputs are 1 <= rhoSTAR <= 200 and alpha <= 0.30. Outside that range the error is
      // recorded, the factor is set to the neutral 1.0 and false is returned.
      if (rhoSTAR < 1.0)
      {
        errInfo.AddError("rhoSTAR(={0}) < 1.0", rhoSTAR.ToString("#0.0000"));
        EcFactor = 1.0;
        return false;
      }
      if (rhoSTAR > 200.0)
      {
        errInfo.AddError("rhoSTAR(={0}) > 200.0", rhoSTAR.ToString("#0.0000"));
        EcFactor = 1.0;
        return false;
      }
      if (alpha > 0.30)
      {
        errInfo.AddError("alpha (GVF) = {0} > 0.3", alpha.ToString("#0.0000"));
        EcFactor = 1.0;
        return false;
      }

      try
      {
        // The square root of a square is |flowSTAR - 0.8|, so expCalc is exp(-|flowSTAR - 0.8|),
        // which equals 1.0 at flowSTAR 0.8; its cube enters the cubic coefficients below.
        double expCalc = Math.Exp(-Math.Sqrt((flowSTAR - 0.8) * (flowSTAR - 0.8)));
        double expCalcNotExterminateString = Math.Pow(expCalc, 3.0);

        double C1 = 0.0;
        double C2 = 0.0;
        double C3 = 0.0;

        // Below 0.57 and above 1.17 the coefficients are constants; between those limits each one
        // is a cubic in flowSTAR plus an exponential term.
        if (flowSTAR < 0.57)
        {
          C1 = -0.1585;
          C2 = 0.019;
          C3 = -0.005;
        }
        else if (flowSTAR > 1.17)
        {
          C1 = -0.02126;
          C2 = -0.035;
          C3 = -0.001179;
        }
        else
        {
          C1 = -0.057 * Math.Pow(flowSTAR, 3.0) - 1.5178 * Math.Pow(flowSTAR, 2.0) + 3.0043 * flowSTAR - 1.3673 - 0.0250 * expCalcNotExterminateString;
          C2 = -1.2162 * Math.Pow(flowSTAR, 3.0) + 4.3693 * Math.Pow(flowSTAR, 2.0) - 4.8122 * flowSTAR + 1.5693 + 0.0250 * expCalcNotExterminateString;
          C3 = 0.5033 * Math.Pow(flowSTAR, 3.0) - 1.5438 * Math.Pow(flowSTAR, 2.0) + 1.5083 * flowSTAR - 0.4564 - 0.0070 * expCalcNotExterminateString;
        }
        // Example: a rhoSTAR of 10 gives log10 = 1, so D = 1 - 0.097 = 0.903; with alpha 0.1,
        // BETAGrea = 0.1 * 9^0.903 ≈ 0.727. At rhoSTAR 1 the base is 0, so BETAGrea is 0 and only
        // the rhoRef term remains.
        double D = 1.0 - 0.097 * Math.Pow(Math.Log10(rhoSTAR), 1.48);
        double BETAGrea = alpha * Math.Pow((rhoSTAR - 1.0), D);
        double BrauneColorIsNot = 1.0 + C1 * BETAGrea + C2 * (BETAGrea * BETAGrea) + C3 * (BETAGrea * BETAGrea * BETAGrea) - 0.00003 * alpha * Math.Pow((rhoSTAR / rhoRef), 4.0);

        // The factor is capped at 1.0 but has no lower bound.
        if (BrauneColorIsNot > 1.0) BrauneColorIsNot = 1.0;

        EcFactor = BrauneColorIsNot;

        return true;
      }
      catch (Exception e)
      {
        // An exception is recorded in errInfo and the neutral 1.0 is returned with false, as in
        // the range-check failures.
        errInfo.AddException(e);
        EcFactor = 1.0;
        return false;
      }
    }


    public bool GetEetaFactor(double flowSTAR, double rhoSTAR, double alpha, double rhoRef, ref double EetaFactor, ErrorInfo errInfo)
    {
      // Radial uses one factor for both: Eeta receives exactly the Ec result, including its range
      // checks.
      return GetEcFactor(flowSTAR, rhoSTAR, alpha, rhoRef, ref EetaFactor, errInfo);
    }

    public bool VerifyValueRanges(double alpha, double flowSTAR, double rhoSTAR, ErrorInfo errInfo)
    {
      return true;
    } 
    #endregion
  }

  internal class MPPCorrectionDefCollection : CollectionBaseT<string, IMPPCorrectionDef>, IXmlIOCollection
	{
    public MPPCorrectionDefCollection()
    { }

    public void ToXml(XmlElement xElement, string childElementName)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);

        foreach (IMPPCorrectionDef corrDef in this)
        {
          XmlLib.AddSeparator(xElement, new string('/', 80));
          XmlLib.AddSeparator(xElement, string.Format("   MPPCorrectionDef for CorrectionMethod {0}   ", corrDef.CorrectionMethod));
          XmlLib.AddSeparator(xElement, new string('/', 80));
          XmlLib.AddSeparator(xElement, "");

          corrDef.ToXml(XmlLib.AddChildElement(xElement, childElementName));

          // IndexOf runs once per entry so that a blank separator goes between definitions but not
          // after the last one.
          if (this.IndexOf(corrDef) < this.Count - 1)
          {
            XmlLib.AddSeparator(xElement, "");
          }
        }
      }
      catch (PcfPumpException) { throw; }
      catch (Exception e) { throw new PcfPumpException(e); }
    }

    public void FromXml(XmlElement xElement, string childElementName)
    {
      try
      {
        this.Clear();
        if (xElement == null) return;
        XmlLib.InitObjectFromXmlElement(this, xElement);
        foreach (XmlElement element in xElement.SelectNodes(string.Format("./{0}", childElementName)))
        {
          // The attribute name comes from the CorrectionMethod property name, so renaming that
          // property changes which attribute is read. A missing attribute yields None.
          string propName = LinqLib.GetName<IMPPCorrectionDef>(p => p.CorrectionMethod);
          MPPCorrectionMethod correctionMethod = XmlLib.GetElementAttrValue<MPPCorrectionMethod>(element, propName, MPPCorrectionMethod.None);
          IMPPCorrectionDef corrDef = null;
          switch (correctionMethod)
          {
            case MPPCorrectionMethod.HelicoAxial_LA1:
            case MPPCorrectionMethod.HelicoAxial_LA2:
            case MPPCorrectionMethod.HelicoAxial_LA3:
            case MPPCorrectionMethod.HelicoAxial_LA4:
            case MPPCorrectionMethod.HelicoAxial_LA5:
            case MPPCorrectionMethod.HelicoAxial_LA6:
              corrDef = new MPPCorrectionDef_HelicoAxial_LASpecific();
              break;
            case MPPCorrectionMethod.HelicoAxial_ONC4LA4:
              corrDef = new MPPCorrectionDef_HelicoAxial_ONC4LA4();
              break;
            case MPPCorrectionMethod.Radial:
              corrDef = new MPPCorrectionDef_Radial();
              break;
          }
          // Elements with None, or with any method that has no case here, are skipped without an
          // error.
          if (corrDef != null)
          {
            corrDef.FromXml(element);
            // Init must follow FromXml because the helico-axial definition reads its coefficients
            // from the parameter sets that were just loaded.
            corrDef.Init();
            this.Add(corrDef);
          }
        }
      }
      catch (PcfPumpException) { throw; }
      catch (Exception e) { throw new PcfPumpException(e); }
    }
  }
}

namespace ZennoRen.PCF.Common
{
  using System;
  using System.Xml;
  using ZennoRen.NLib.Common;

  //------------------------------------------------
  // PcfTrimMethodDefVELDARIX
  //------------------------------------------------
  internal class PcfTrimMethodDefVELDARIX : IPcfTrimMethodDef, IXmlIO
  {
    /// <summary>
    /// TrimParamB is always derived as 1 - A, so only A is persisted.
    /// </summary>
    double m_TrimParamA;

    //-----------------------------------------------
    // Constructor
    //-----------------------------------------------

    /// <summary>
    /// Constructors an unitialized PcfTrimMethodDefVELDARIX.
    /// </summary>
    public PcfTrimMethodDefVELDARIX()
    {
    }

    //-----------------------------------------------
    // Public Properties
    //-----------------------------------------------
    public PcfTrimMethod TrimMethod
    {
      get { return PcfTrimMethod.VELDARIX; }
    }

    /// <summary>
    /// Trim factors for dP/Q-curve. User defined.
    /// </summary>
    [Persist]
    public double TrimParamA
    {
      get { return this.m_TrimParamA; }
      set { this.m_TrimParamA = value; }
    }
    /// <summary>
    /// Trim factors for dP/Q-curve. User defined.
    /// </summary>
    public double TrimParamB
    {
      // A and B always sum to 1; with A = 0.547, B = 0.453.
      get { return 1.0 - this.m_TrimParamA; }
    }

    //-----------------------------------------------
    // Public Methods
    //-----------------------------------------------
    /// <summary>
    /// Initialization of calculationParams to trim factors for VELDARIX trimming algorithm.
    /// If sourceCurveSet is a component curve set of a double-casing pump, operatingChamberCurveSet can be passed as an argument.
    /// If TrimMethodVeldarix.TrimParamA is different from 0.547, the trim factors in curveSetCalcParams must be calculated by an own software.
    /// 
    /// Note:
    /// Head and eta trimming factors can be initialized for fixed speed calculations.
    /// If used for design point this method is called before the speed is calculated.
    /// Therefore all factors related to speed (Flow) cannot be considered yet (will be initialized to 1.0)
    /// The flow trimming factor can be initialized by method GetRequiredTrimDesignPoint().
    /// PcfTrimMethodVeldarix.TrimFactorReference() returns false in this case.
    /// </summary>
    /// <param name="sourceCurveSet"></param>
    /// <param name="curveSetCalcParams"></param>
    /// <param name="errInfo"></param>
    /// <returns></returns>
    public bool InitFixedCurveSetCalcParamsTrimming( PcfPumpCurveSet sourceCurveSet, PcfPumpCurveSetCalcParams curveSetCalcParams, ErrorInfo errInfo )
    {
      // 1. Check Prerequisites
      if (this.TrimMethod != curveSetCalcParams.AppliedCurveTrimming.TrimMethod)
      {
        // errInfo is optional; when it is null the failure is reported only through the false
        // return.
        if (errInfo != null)
        {
          errInfo.AddError( "TrimMethod = {0} and required curveSetCalcParams.AppliedCurveTrimming.TrimMethod = {1} do not match.",
            this.TrimMethod, curveSetCalcParams.AppliedCurveTrimming.TrimMethod );
        }
        return false;
      }

      // 1a. Read applied Trim
      double x = curveSetCalcParams.AppliedTrimSourceCurveSetPercent;
      // Trims within ±0.01 percent are treated as untrimmed to avoid near-unity factors from
      // rounding noise.
      if (Math.Abs( x ) <= 0.01)
      {
        // No trimming in this case
        curveSetCalcParams.InitTrimParametersUntrimmed();
        return true;
      }

      // 2. Algorithm for A and B factors:
      // headTF   = (1-trimPercent/100-A) / (1-A)
      // hBEP_TF  = sqrt(refHBEP / refHead)
      // trimH_BU = sqrt(headTF)
      // trimF_BU = trimH_BU * hBEP_TF    = ( (1-trimPercent/100-A) / (1-A) )^0.5*( refHBEP/refHead )^0.5   [Speed is not yet calculated so it can't be taken into account yet.]
      try
      {
        // Convert trimPercent to a factor value
        double headTFPerc = 1.0 - Math.Abs( x ) / 100.0;
        // With A = 0.547 and x = 5: headTFPerc = 0.95, HeadX = (0.95-0.547)/0.453 ≈ 0.8896, HeadY
        // ≈ 0.7914. A = 1 divides by zero and gives infinite factors, not an exception.
        curveSetCalcParams.TrimFactorHeadX = (headTFPerc - TrimParamA) / ( 1.0 - TrimParamA );
        curveSetCalcParams.TrimFactorHeadY = curveSetCalcParams.TrimFactorHeadX * curveSetCalcParams.TrimFactorHeadX;

        // x=0: no trimming (x==0 is already processed above)
        // x>0: trim down, x<0: trim up
        // x<0: trimming up, head value gets increased too, so we have to invert the trim factor
        if (x < 0.0)
        {
          // The factors are built from |x|; for an upward trim they are inverted, so HeadX ≈ 1.124
          // for x = -5.
          curveSetCalcParams.TrimFactorHeadX = 1.0 / curveSetCalcParams.TrimFactorHeadX;
          curveSetCalcParams.TrimFactorHeadY = 1.0 / curveSetCalcParams.TrimFactorHeadY;
        }
        // Reference trim percent value for eta: assure not negative
        x = ( curveSetCalcParams.AppliedTrimD2FullPercent < 0.0 ) ? (sourceCurveSet.TrimFactorD2Full - 1.0)*100.0 : curveSetCalcParams.AppliedTrimSourceCurveSetPercent;
        // Efficiency drop is 0.2 percent per trim percent, e.g. 5 percent trim drops efficiency by
        // 1 percent.
        curveSetCalcParams.EtaTrimDropPercent = x * 0.2;

        // Head Implementation or C = 0 (user selection) --> Eta(Q)
        // BUN = ( BUC - ActualPcDelta + RefPcDelta * TrimFactorEtaY )* fact + resc
        // Head implementation or speed calculation --> only variation of the y-value, not x
        // ActualPcDelta  = refEta - ActualEta
        double refEtaBEP = sourceCurveSet.EtaBEPBU;
        // With a non-positive BEP efficiency, the eta factors are left as they were.
        if (refEtaBEP > 0.0)
        {
          curveSetCalcParams.TrimFactorEtaX = curveSetCalcParams.TrimFactorHeadX;
          // An efficiency up to 1.0 is taken as a fraction and above 1.0 as a percent. With a drop
          // of 1 percent: eta 0.8 gives 1 - 0.01/0.8 = 0.9875, and eta 80 gives 1 - 1/80 = 0.9875.
          if (refEtaBEP <= 1.0)
          {
            curveSetCalcParams.TrimFactorEtaY = 1.0 - curveSetCalcParams.EtaTrimDropPercent / 100.0 / refEtaBEP;
          }
          else
          {
            curveSetCalcParams.TrimFactorEtaY = 1.0 - curveSetCalcParams.EtaTrimDropPercent / refEtaBEP;
          }
          curveSetCalcParams.EtaTrimXOffset = 0.0;
        }
        return true;
      }
      catch (Exception e)
      {
        if (errInfo != null)
        {
          errInfo.AddException( e );
        }
      }
      return false;
    }

    /// <summary>
    /// Gets the trimPercent required for flow/head at design point.
    /// </summary>
    /// <param name="sourceCurveSet"></param>
    /// <param name="refFlowDesignPoint"></param>
    /// <param name="refHeadDesignPoint"></param>
    /// <param name="d2Full"></param>
    /// <param name="trimPercent"></param>
    /// <param name="errInfo"></param>
    /// <returns></returns>
    public bool GetRequiredTrimDesignPoint( 
      PcfPumpCurveSet sourceCurveSet, double refFlowDesignPoint, double refHeadDesignPoint, double d2Full, ref double trimPercent, ErrorInfo errInfo )
    {
      try
      {
        // Prepare head curve with D2Nominal without trimming information.
        XYCurve headCurveD2Full = PcfTrimMethodDefSupport.GetHeadD2FullXYCurve( sourceCurveSet, TrimMethod, errInfo );
        if (headCurveD2Full == null)
        {
          return false;
        }
        // Calculate a-Factor from design flow:
        // Q = a*h^(1/2) --> a = Q/h^(1/2)
        double a2 = refHeadDesignPoint / ( refFlowDesignPoint * refFlowDesignPoint );

        double flowResult = 0.0, headResult = 0.0;
        // Intersects the untrimmed full-diameter head curve with h = a2·Q^2 + 0; the result gives
        // the full-diameter head on the same system curve.
        if (!headCurveD2Full.IntersectEquation( a2, 0.0, 2.0, ref flowResult, ref headResult ))
        {
          if (errInfo != null)
          {
            errInfo.AddError( "Cannot get intersection point on refHeadD2FullXYCurve." );
          }
          return false;
        }
        // Calculate TrimPercent
        // TempD2 = d2Full * (TrimParamB* SQR(refHeadDesignPoint/ headResult) + TrimParamA)
        // trim = (d2Full - Tempd2) / d2Full * 100
        double tempD2 = d2Full * (TrimParamB * Math.Sqrt( refHeadDesignPoint / headResult ) + TrimParamA);
        trimPercent = (d2Full - tempD2) / d2Full * 100.0;
        return true;
      }
      catch (Exception e)
      {
        if (errInfo != null)
        {
          errInfo.AddException( e );
        }
        return false;
      }
    }

    #region IXmlIO Members

    public void ToXml( XmlElement xElement )
    {
      try
      {
        XmlLib.WriteObjectToXmlElement( this, xElement );
      }
      catch (PcfPumpException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw new PcfPumpException( e );
      }
    }

    public void FromXml( XmlElement xElement )
    {
      if (xElement == null)
      {
        return;
      }
      try
      {
        XmlLib.InitObjectFromXmlElement( this, xElement );
      }
      catch (PcfPumpException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw new PcfPumpException( e );
      }
    }

    #endregion // IXmlIO Members
  }
}

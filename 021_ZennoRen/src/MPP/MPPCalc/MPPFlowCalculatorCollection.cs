/*
 * Keeps a keyed collection of flow calculators plus an Enabled flag and round-trips both through
 * XML: the flag is written on the collection element and each calculator goes into its own child
 * element named by the caller. Loading creates calculators of a caller-supplied type, so ToXml and
 * FromXml must be given the same child element name.
 */
using System;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
{
  #region MPPFlowCalculatorCollection
  internal class MPPFlowCalculatorCollection : CollectionBaseT<string, IMPPFlowCalculator> 
  {
    private bool m_Enabled = false;

    public MPPFlowCalculatorCollection()
    { }

    [Persist(IsXmlAttribute = true)]
    public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    
    public void ToXml(XmlElement xElement, string childElementName)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
        foreach (IMPPFlowCalculator mppFlowCalculator in this)
        {
				  mppFlowCalculator.ToXml(XmlLib.AddChildElement(xElement, childElementName));
        }
      }
			catch (MPPCalcException) { throw; }
			catch (Exception e) { throw new MPPCalcException(e); }
		}

		public void FromXml(XmlElement xElement, string childElementName, Type flowCalculatorType)
		{
			try
			{
        // Clearing first means that a null element or a disabled collection leaves it empty rather
        // than keeping earlier entries.
        this.Clear();
        if (xElement == null) return;
				XmlLib.InitObjectFromXmlElement(this, xElement);

        if (this.Enabled)
        {
          foreach (XmlElement element in xElement.SelectNodes(string.Format("./{0}", childElementName)))
          {
            // flowCalculatorType needs a public parameterless constructor and must implement
            // IMPPFlowCalculator; otherwise creation or the cast fails, and the error is wrapped
            // in an MPPCalcException.
            IMPPFlowCalculator flowCalculator = (IMPPFlowCalculator)Activator.CreateInstance(flowCalculatorType);
            flowCalculator.FromXml(element);
            this.Add(flowCalculator);
          }
          if (Count == 0) throw new MPPCalcException("MPPFlowCalculators.Enabled=true, but no MPPFlowCalculator nodes defined.");
        }
			}
			catch (MPPCalcException) { throw; }
			catch (Exception e) { throw new MPPCalcException(e); }
		}
	}
	#endregion
}

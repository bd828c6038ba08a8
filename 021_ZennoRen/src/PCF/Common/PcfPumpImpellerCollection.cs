/*
 * Collection of PcfPumpImpeller items with its own XML read and write. Add and Insert hide the
 * base methods so they can return the impeller passed in. RemoveAt ignores indexes out of range
 * instead of passing them to the base. FromXml clears the collection, rebuilds each impeller from
 * a child element and adds it through the returning Add. Exceptions other than PcfPumpException
 * are wrapped in one.
 */
using System;
using System.Collections.Generic;
using System.Xml;


using ZennoRen.NLib.Common;


namespace ZennoRen.PCF.Common {
  class PcfPumpImpellerCollection : PcfBaseCollection<PcfPumpImpeller>, IXmlIOCollection {
    #region Constructors

    public PcfPumpImpellerCollection() {
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Returns its argument so callers can add an impeller and keep using it in one expression.
    /// </summary>
    public new PcfPumpImpeller Add(PcfPumpImpeller pumpImpeller) {
      base.Add(pumpImpeller);

      return pumpImpeller;
    }

    public new PcfPumpImpeller Insert(int index, PcfPumpImpeller pumpImpeller) {
      base.Insert(index, pumpImpeller);

      return pumpImpeller;
    }

    /// <summary>
    /// Returns the base result, which is false when the impeller wasn't in the collection.
    /// </summary>
    public bool Remove(PcfPumpImpeller pumpImpeller) {
      if (base.Remove(pumpImpeller))
        return true;
      else
        return false;
    }

    public void RemoveAt(int index) {
      // An index below zero or at Count or above is silently ignored.
      if (index >= 0 && index < Count) {
        base.RemoveAt(index);
      }
    }
    #endregion

    #region Public Properties

    /// <summary>
    /// Returns the fixed name "Impellers".
    /// </summary>
    public override string ObjectName { get { return "Impellers"; } }
    #endregion


    #region ToXml/FromXml methods

    public void ToXml(XmlElement xElement, string childElementName) {
      try {
        XmlLib.WriteObjectToXmlElement(this, xElement);

        foreach (PcfPumpImpeller cImpeller in this) {
          cImpeller.ToXml(XmlLib.AddChildElement(xElement, childElementName));
        }
      } catch (PcfPumpException) {
        throw;
      } catch (Exception ex) {
        throw new PcfPumpException(ex);
      }
    }

    public void FromXml(XmlElement xElement, string childElementName) {
      try {
        // Clearing before the null check means a missing element produces an empty collection.
        Clear();

        if (xElement == null) return;

        XmlLib.InitObjectFromXmlElement(this, xElement);

        XmlNodeList xNodeList = xElement.SelectNodes(string.Format(@"./{0}", childElementName));

        foreach (XmlElement cXElement in xNodeList) {
          // New impellers start with UnitSign.None before FromXml loads their values.
          PcfPumpImpeller cImpeller = new PcfPumpImpeller(UnitSign.None);

          cImpeller.FromXml(cXElement);

          Add(cImpeller);
        }
      } catch (PcfPumpException) {
        throw;
      } catch (Exception ex) {
        throw new PcfPumpException(ex);
      }
    }
    #endregion
  }
}

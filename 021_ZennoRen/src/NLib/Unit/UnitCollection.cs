/*
 * Holds the units of one unit class, keyed by string. Each added unit is linked to the owning
 * class. FindUnit looks units up by the key of a UnitSign. Clone copies the units shallowly into a
 * collection for another parent. XML reading clears the collection, creates each unit from its
 * child element, and drops units whose sign is empty. Exceptions other than UnitSystemException
 * are wrapped in UnitSystemException.
 */
using System;
using System.Linq;
using ZennoRen.NLib.Common;
using ZennoRen.SUBAS.Properties;
using System.Xml;

namespace ZennoRen.NLib.Common {
    // Unit collection.
    class UnitCollection : CollectionBaseT<string, Unit>, IXmlIOCollection {
        // fields
        private UnitClass m_ParentUnitClass = null;

        // constructor
        public UnitCollection(UnitClass parentUnitClass) {
            // The parent is fixed at construction and given to every unit added through Add.
            m_ParentUnitClass = parentUnitClass;
        }

        // properties
        public UnitClass ParentUnitClass {
            get { return m_ParentUnitClass; }
        }

        // add and remove
        public new void Add(Unit unit) {
            // asociate parent unit class
            unit.SetParentUnitClass(this.ParentUnitClass);
            // base function
            base.Add(unit);
        }

        // search
        public Unit FindUnit(UnitSign unitSign) {
            if (unitSign == null) {
                return null;
            }
            // Units are keyed by their sign's key, and a null sign returns null.
            if (this.Contains(unitSign.Key)) {
                return this[unitSign.Key];
            }
            return null;
        }
        public bool UnitExists(UnitSign unitSign) {
            Unit findUnit = FindUnit(unitSign);
            return findUnit != null;
        }

        // other public functions
        public UnitCollection Clone(UnitClass parentUnitClass) {
            UnitCollection unitColl = new UnitCollection(parentUnitClass);
            foreach (Unit unit in this) {
                // Each shallow copy is re-parented to the new class by this collection's Add.
                unitColl.Add(unit.CloneShallow());
            }
            return unitColl;
        }

        #region IXmlIOCollection Members

        // convert to xml
        public void ToXml(XmlElement xElement, string childElementName) {
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                foreach (Unit u in this) {
                    u.ToXml(XmlLib.AddChildElement(xElement, childElementName));
                }
            }
            catch (UnitSystemException) {
                throw;
            }
            catch (Exception exc) {
                throw new UnitSystemException(exc);
            }
        }

        // construct from xml
        public void FromXml(XmlElement xElement, string childElementName) {
            try {
                this.Clear();
                if (xElement == null) {
                    return;
                }
                XmlLib.InitObjectFromXmlElement(this, xElement);
                
                XmlNodeList nodeUnits = xElement.SelectNodes(string.Format("./{0}", childElementName));
                foreach (XmlElement xnUnit in nodeUnits) {
                    // Each unit starts with the None sign. Its element must supply a non-empty
                    // sign, or the unit is skipped.
                    Unit unit = new Unit(UnitSign.None);
                    unit.FromXml(xnUnit);
                    if (!unit.UnitSign.IsEmpty) {
                        this.Add(unit);
                    }
                }
            }
            catch (UnitSystemException) {
                throw;
            }
            catch (Exception exc) {
                throw new UnitSystemException(exc);
            }
        }

        #endregion
    }
}

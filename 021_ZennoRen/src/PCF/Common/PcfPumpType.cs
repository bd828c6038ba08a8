/*
 * Pump type identified by its name, with minimum and maximum POR values, all persisted as XML
 * attributes through XmlLib.
 */
namespace ZennoRen.PCF.Common
{
    using global::ZennoRen.NLib.Common;
    using System;
    using System.Xml;

    internal class PcfPumpType : PcfBase, IXmlIO
    {
        /// <summary>
        /// Both POR limits start at 0 until they are set or loaded.
        /// </summary>
        private double m_MinPOR;
        private double m_MaxPOR;

        public PcfPumpType(string pumpTypeName)
        {
            this.PumpTypeName = pumpTypeName;
        }

        /// <summary>
        /// A null element leaves the object unchanged; any failure other than PcfSystemException is
        /// wrapped in one.
        /// </summary>
        public void FromXml(XmlElement xElement)
        {
            if (xElement != null)
            {
                try
                {
                    XmlLib.InitObjectFromXmlElement(this, xElement);
                }
                catch (PcfSystemException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    throw new PcfSystemException(exception);
                }
            }
        }

        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (PcfSystemException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new PcfSystemException(exception);
            }
        }

        /// <summary>
        /// Returns the name, so any display that relies on ToString shows the pump type name.
        /// </summary>
        public override string ToString()
        {
            return this.PumpTypeName;
        }

        /// <summary>
        /// Stored in Key rather than in a field of its own, so renaming a pump type changes the Key
        /// that lookups such as PcfBaseCollection.FindTreeObject compare against.
        /// </summary>
        [Persist(IsXmlAttribute=true)]
        public string PumpTypeName
        {
            get
            {
                return this.Key;
            }
            set
            {
                this.Key = value;
            }
        }

        [Persist(IsXmlAttribute=true)]
        public double MinPOR
        {
            get
            {
                return this.m_MinPOR;
            }
            set
            {
                this.m_MinPOR = value;
            }
        }

        [Persist(IsXmlAttribute=true)]
        public double MaxPOR
        {
            get
            {
                return this.m_MaxPOR;
            }
            set
            {
                this.m_MaxPOR = value;
            }
        }
    }
}

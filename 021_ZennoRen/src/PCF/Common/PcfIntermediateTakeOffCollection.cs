/*
 * Reads and writes a list of PcfIntermediateTakeOff items as XML. ToXml writes the collection's
 * own persisted data onto the given element, then adds one named child element per item. FromXml
 * clears the list, reads that data back and rebuilds one item per matching direct child. Both let
 * PcfPumpException pass unchanged and wrap any other exception in one.
 */
namespace ZennoRen.PCF.Common
{
   using System;
   using System.Xml;

   using ZennoRen.NLib.Common;

   /// <summary>
   /// Collection of PcfIntermediateTakeOff objects.
   /// </summary>
   internal class PcfIntermediateTakeOffCollection : PcfBaseCollection<PcfIntermediateTakeOff>, IXmlIOCollection
   {
      #region Constructors, Dispose  --------------------------------------------------------

      /// <summary>
      /// Initializes a new instance of the PcfIntermediateTakeOffCollection class.
      /// </summary>
      public PcfIntermediateTakeOffCollection ()
      {
      }

      #endregion


      #region IXmlIO Members  ---------------------------------------------------------------

      /// <summary>
      /// Writes all relevant object data to XmlElement.
      /// </summary>
      public void ToXml (XmlElement xElement, string childElementName)
      {
         try
         {
            XmlLib.WriteObjectToXmlElement (this, xElement);
            
            foreach (PcfIntermediateTakeOff item in this)
            {
               // Each item writes into a new child element named childElementName, the same name
               // FromXml selects on.
               item.ToXml (XmlLib.AddChildElement (xElement, childElementName));
            }
         }
         catch (PcfPumpException)
         {
            throw;
         }
         catch (Exception ex)
         {
            throw new PcfPumpException (ex);
         }
      } // ToXml


      /// <summary>
      /// Initializes all relevant object data from XmlElement.
      /// </summary>
      public void FromXml (XmlElement xElement, string childElementName)
      {
         try
         {
            // Clearing first means a null element leaves the collection empty rather than keeping
            // earlier items.
            this.Clear();

            if (xElement == null)
            {
               return;
            }

            XmlLib.InitObjectFromXmlElement (this, xElement);
            // The relative path matches only direct children with that name, so deeper elements of
            // the same name are not read.
            XmlNodeList typeNodes = xElement.SelectNodes (String.Format (@"./{0}", childElementName));
            foreach (XmlElement typeNode in typeNodes)
            {
               PcfIntermediateTakeOff item = new PcfIntermediateTakeOff();
               item.FromXml (typeNode);
               this.Add (item);
            }
         }
         catch (PcfPumpException)
         {
            throw;
         }
         catch (Exception ex)
         {
            throw new PcfPumpException (ex);
         }
      } // FromXml

      #endregion
   } // Class PcfIntermediateTakeOffCollection
}

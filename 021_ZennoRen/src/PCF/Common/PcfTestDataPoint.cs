/*
 * Holds the stored shop test values of one rating point. Its name is kept as the base object's
 * key, and its values live in a DataCache passed to the constructor. The reference properties read
 * named entries from that cache, passing 0.0 as the default. ToXml writes the object's persisted
 * data plus the cache under a TestPointData child. FromXml reads both back into the same cache
 * instance, so the object needs a cache before loading.
 */
namespace ZennoRen.PCF.Common
{
   using System;
   using System.Xml;

   using ZennoRen.NLib.Common;

   /// <summary>
   /// Contains static shop test values for one rating point.
   /// </summary>
   internal class PcfTestDataPoint : PcfBase, IXmlIO
   {
      /// <summary>
      /// Set only by the constructor; FromXml fills this same instance instead of replacing it.
      /// </summary>
      private DataCache m_TestPointData;


      #region Constructors  -----------------------------------------------------------------

      /// <summary>Constructor.</summary>
      public PcfTestDataPoint (string testPointName,
                               DataCache testPointDataCache)
      {
         // The name is stored as the base Key, so it also acts as the object's key and as its
         // ObjectName.
         this.TestPointName = testPointName;
         m_TestPointData = testPointDataCache;
      } // PcfTestDataPoint


      #endregion


      #region Public Methods  ---------------------------------------------------------------

      /// <summary>
      /// Returns only the object name. 
      /// The 'real' type is then identified by attributes!
      /// </summary>
      public override string ToString ()
      {
         return ObjectName;
      }

      #endregion


      #region Access Properties  ------------------------------------------------------------

      /// <summary>
      /// Marked for persistence as an XML attribute, so it is written by WriteObjectToXmlElement
      /// and restored, together with the key, by InitObjectFromXmlElement.
      /// </summary>
      [Persist (IsXmlAttribute = true)]
      public string TestPointName
      {
         get { return base.Key; }
         set { base.Key = value; }
      }


      /// <summary> Caption. </summary>
      public override string ObjectName
      {
         get { return this.TestPointName; }
      }


      public DataCache TestPointData
      {
         get { return m_TestPointData; }
      }


      public double RefFlow
      {
         // Each reference getter asks the cache for its named entry and passes 0.0 as the default
         // value.
         get { return m_TestPointData.GetVal("Ref_Flow", 0.0); }
      }


      public double RefHead
      {
         get { return m_TestPointData.GetVal("Ref_Head", 0.0); }
      }


      public double RefPowerCorr
      {
         get { return m_TestPointData.GetVal("Ref_PowerCorr", 0.0); }
      }


      public double RefIsoFlow
      {
         get { return m_TestPointData.GetVal("Ref_IsoFlow", 0.0); }
      }

      
      public double RefNpsh
      {
         get { return m_TestPointData.GetVal("Ref_Npsh", 0.0); }
      }


      public double RefQE
      {
         get { return m_TestPointData.GetVal("Ref_QE", 0.0); }
      }

      #endregion


      #region Tree Node Methods  ------------------------------------------------------------

      /// <summary>
      /// Creates the corresponding tree node at this level.
      /// </summary>
      public override PcfDataTreeNode CreateDataTreeNode (string treeNodeName, bool includeDataItems)
      {
         // Not used on this level!
         throw new PcfPumpException (ReflectionLib.GetMethodFullName (1, "Creating DataTree nodes at this level not allowed."));
      } // CreateDataTreeNode

      #endregion


      #region IXmlIO Members  ---------------------------------------------------------------

      /// <summary>
      /// Writes all relevant object data to XmlElement.
      /// </summary>
      public void ToXml (XmlElement xElement)
      {
         try
         {
            XmlLib.WriteObjectToXmlElement (this, xElement);

            // The cache gets its own child element named TestPointData, the name FromXml looks up
            // on load.
            this.TestPointData.ToXml (XmlLib.AddChildElement (xElement, "TestPointData"));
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
      public void FromXml (XmlElement xElement)
      {
         // A null element leaves the name and the cache as they are, unlike the collections, which
         // clear first.
         if (xElement == null)
         {
            return;
         }

         try
         {
            XmlLib.InitObjectFromXmlElement (this, xElement);
            // With a null cache this call fails, and the resulting exception is wrapped in
            // PcfPumpException by the handler below.
            TestPointData.FromXml (XmlLib.GetChildElement (xElement, "TestPointData"));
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

   } // Class PcfTestDataPoint
}

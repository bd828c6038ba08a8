#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;

#endregion

namespace ZennoRen.NLib.Common
{
   /// <summary>
   /// Frame system.
   /// </summary>
   internal class FrameSystem : GraphicsBase, IXmlIO, IXmlIOStorage
   {
      #region Constants

      /// <summary>
      /// Supported root element names.
      /// (For future)
      /// </summary>
      public const string SupportedRootElementNameList = "FrameSystem";
      /// <summary>
      /// Current root element name.
      /// </summary>
      public const string CurrentRootElementName = "FrameSystem";

      /// <summary>
      /// Supported file versions.
      /// (For future)
      /// </summary>
      public const string SupportedFileVersionList = "1.0";
      /// <summary>
      /// Current file version.
      /// </summary>
      public const string CurrentFileVersion = "1.0";
      #endregion

      #region Constructors

      /// <summary>
      /// Constructor.
      /// </summary>
      public FrameSystem()
      {
      }
      #endregion
      #region Properties

      /// <summary>
      /// DisplayTitle.
      /// </summary>
      [Persist()]
      public string DisplayTitle
      {
         get {  return this.m_DisplayTitle; }
         set
         {  this.m_DisplayTitle = value; }
      }
      /// <summary>
      /// Unlike Description, an empty title may be left out of the XML.
      /// </summary>
      private string m_DisplayTitle = "";

      /// <summary>
      /// Desciption.
      /// </summary>
      [Persist(WriteEmptyValue = true)]
      public string Description
      {
         get { return this.m_Description; }
         set { this.m_Description = value; }
      }
      private string m_Description = "";

      /// <summary>
      /// Frame items.
      /// </summary>
      public FrameItemCollection FrameItems
      {
         get { return this.m_FrameItems; }
      }
      /// <summary>
      /// Read-only, so the collection is never replaced; loading fills the existing one.
      /// </summary>
      private FrameItemCollection m_FrameItems = new FrameItemCollection();
      #endregion

      #region Methods

      /// <summary>
      /// Draw.
      /// </summary>
      /// <param name="gfx">Graphics.</param>
      public void Draw(Graphics gfx)
      {
         foreach (FrameItem item in this.FrameItems)
         {
            item.Draw(gfx);
         }
      }

      /// <summary>
      /// Clone object graph.
      /// </summary>
      /// <returns>FrameSystem.</returns>
      public FrameSystem CloneObjectGraph()
      {  // The following is a well proven (fast) way to clone complete 
         // object graphs including objects of private classes

         // Serialise to XML string, using root element "FrameSystem", 
         // and encoding UTF-16, with version "0"
         string xmlString = 
            XmlLib.ToSerializedXmlString(this, "FrameSystem", "UTF-16", "0");

         // Serialise from XML string
         FrameSystem clone = new FrameSystem();
         // The copy gets new objects built from XML, so it does not share items or images with the
         // source.
         XmlLib.FromSerializedXmlString(clone, xmlString);

         return clone;
      }

      /// <summary>
      /// Convert to XmlElement.
      /// </summary>
      /// <param name="xElement">XmlElement.</param>
      public void ToXml(XmlElement xElement)
      {
         try
         {  // Write my Persist... fields to the XmlElement xElement.
            XmlLib.WriteObjectToXmlElement(this, xElement);

            // Write child objects
            this.FrameItems.ToXml(XmlLib.AddChildElement(xElement, "FrameItems"), "FrameItem");
         }
         catch (FrameSystemException ex)
         {  // Re-throw only
            throw;
         }
         catch (Exception ex)
         {  // Encapsulate in our exception for external calls
            throw new FrameSystemException(ex);
         }
      }

      /// <summary>
      /// Initialise from XmlElement.
      /// </summary>
      /// <param name="xElement">XmlElement.</param>
      public void FromXml(XmlElement xElement)
      {
         if (xElement == null)
         {
            return; // nothing to load
         }
         
         try
         {  // Initialises object from element attributes
            XmlLib.InitObjectFromXmlElement(this, xElement);

            // Read child objects
            this.FrameItems.FromXml(XmlLib.GetChildElement(xElement, "FrameItems"), "FrameItem");
         }
         catch (FrameSystemException ex)
         {  // Re-throw only
            throw;
         }
         catch (Exception ex)
         {  // Encapsulate in our exception for external calls
            throw new FrameSystemException(ex);
         }
      }

      /// <summary>
      /// Save to XML file.
      /// </summary>
      /// <param name="fileSpec">File specification.</param>
      /// <param name="saveCompressed">Save compressed (true) or as text (false).</param>
      /// <param name="errInfo">Error info.</param>
      /// <returns>True on success.</returns>
      public bool ToXmlFile(string fileSpec, bool saveCompressed, ErrorInfo errInfo)
      {
         // The root name and version must match what FromXmlFile checks.
         return XmlLib.ToXmlFile(this, fileSpec, "FrameSystem", "UTF-16", "1.0", saveCompressed, errInfo);
      }

      /// <summary>
      /// Read from XML file.
      /// </summary>
      /// <param name="fileSpec">File specification.</param>
      /// <param name="errInfo">Error info.</param>
      /// <returns>True on success.</returns>
      public bool FromXmlFile(string fileSpec, ErrorInfo errInfo)
      {
         // Expects root "FrameSystem" and version "1.0".
         return XmlLib.FromXmlFile(this, fileSpec, "FrameSystem", "1.0", null, errInfo);
      }

      /// <summary>
      /// Write to XmlString.
      /// </summary>
      /// <param name="errInfo">Error info.</param>
      /// <returns>String.</returns>
      public string ToXmlString(ErrorInfo errInfo)
      {
         return XmlLib.ToXmlString(this, 
            "FrameSystem", "UTF-16", "1.0", errInfo);
      }

      /// <summary>
      /// Read from XmlString.
      /// </summary>
      /// <param name="serializedXmlString">Serialized xml string.</param>
      /// <param name="errInfo">Error info.</param>
      /// <returns>Success flag.</returns>
      public bool FromXmlString(string serializedXmlString,
         ErrorInfo errInfo)
      {
         return XmlLib.FromXmlString(this, 
            serializedXmlString, "FrameSystem", "1.0", errInfo);
      }
      #endregion

      #region Static methods

      /// <summary>
      /// Saves FrameSystem to file.
      /// </summary>
      /// <param name="fileSpec">File specification.</param>
      /// <param name="frameSystem">FrameSystem.</param>
      /// <param name="saveCompressed">Save compressed (true) or as text (false).</param>
      /// <param name="errInfo">Error info.</param>
      /// <returns>True on success.</returns>
      public static bool SaveToFile(string fileSpec,
         FrameSystem frameSystem,
         bool saveCompressed, ErrorInfo errInfo)
      {
         return frameSystem.ToXmlFile(fileSpec, saveCompressed, errInfo);
      }

      /// <summary>
      /// Opens FrameSystem from file.
      /// </summary>
      /// <param name="fileSpec">File specification.</param>
      /// <param name="errInfo">Error info.</param>
      /// <returns>FrameSystem.</returns>
      public static FrameSystem OpenFromFile(string fileSpec, ErrorInfo errInfo)
      {
         FrameSystem frameSystem = new FrameSystem();
         // A failed load returns null, with the cause left in errInfo.
         if (!frameSystem.FromXmlFile(fileSpec, errInfo))
            return null;
         else
            return frameSystem;
      }
      #endregion
   }
}

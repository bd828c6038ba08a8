/*
 * Declares small contracts shared across the library. They cover a settable generic key, and XML
 * read and write for single objects and for collections whose children use a caller-given element
 * name. They also cover file and string storage that returns bool with an ErrorInfo, curve-fit
 * editing in world coordinates, binding to a coordinate area with unit settings, clipboard
 * copying, and an error log.
 */
using System.Xml;
using System.Drawing;

namespace ZennoRen.NLib.Common
{
  /// <summary>
  /// The key type is generic; the flow calculator and correction definitions shown here use string.
  /// </summary>
  internal interface ICollectionBaseTKey<TKey>
  {
    TKey Key { get; set; }
  }

	internal interface IXmlIO
	{
    void ToXml(XmlElement xElement);
    void FromXml(XmlElement xElement);
	}

  internal interface IXmlIOCollection
  {
    void ToXml(XmlElement xElement, string childElementName);
    void FromXml(XmlElement xElement, string childElementName);
  }

	internal interface IXmlIOStorage
	{
    /// <summary>
    /// saveCompressed is passed in by the caller, and each storage method returns a bool and takes
    /// an ErrorInfo.
    /// </summary>
    bool ToXmlFile(string fileSpec, bool saveCompressed, ErrorInfo errInfo);
		bool FromXmlFile(string fileSpec, ErrorInfo errInfo);
    string ToXmlString( ErrorInfo errInfo );
    bool FromXmlString(string serializedXmlString, ErrorInfo errInfo);
	}

	internal interface ICurveFitDef : IXmlIO
	{
		/// <summary>
		/// Hit tests take world coordinates and an ObjectSelector. AddElementFromXY returns the new
		/// element as object, and ShiftElement and DeleteElement take an object handle of the same
		/// kind.
		/// </summary>
		bool FindElementFromXY( CrdArea crdArea, float worldPosX, float worldPosY, ObjectSelector objSelector );
		bool FindElementFromBox( CrdArea crdArea, RectangleWorld rectWorld, ObjectSelector objSelector );
		object AddElementFromXY( CrdArea crdArea, float worldPosX, float worldPosY, int maxElementNo );
		void ShiftElement( object shiftObject, CrdArea crdArea, float worldShiftX, float worldShiftY );
		bool DeleteElement( object deleteObject );
		void ChangeFitDef( double xFact, double yFact );
		DisplayProperties DisplayProp{ get; set; }
    void Draw(Graphics gfx, CrdArea crdArea);
    void Draw(Graphics gfx, CrdArea crdArea, Color swapColor);
	}

  internal interface ICrdAreaObject
  {
    UnitGroupName XUnitGroupName { get; set; }
    UnitGroupName YUnitGroupName { get; set; }
    UnitClassName XUnitClassName { get; set; }
    UnitClassName YUnitClassName { get; set; }
    UnitSign XUnitSign { get; set; }
    UnitSign YUnitSign { get; set; }
    string AreaName { get; set; }
    /// <summary>
    /// CrdArea is read-only here and is set through SetCrdArea.
    /// </summary>
    CrdArea CrdArea { get; }
    void SetCrdArea( CrdArea crdArea );
  }

  internal interface IUnitSystemControl
  {
    // ====================================================================
    // Properties
    // ====================================================================
    UnitGroupName UnitGroupName { get; }

    // ====================================================================
    // Methods
    // ====================================================================
    void SetUnitValueConverter(UnitValueConverter unitValueConverter);
  }

  internal interface IClipboardObject
  {
    string ToClipboardString(ErrorInfo errInfo);
    bool FromClipboardString(string serializedXmlString, ErrorInfo errInfo);
    IClipboardObject CloneObjectGraph();
  }

  internal interface IErrorLog
  {
    string LastMethodName { get; }
    string LastLogText { get; }
    void WriteFile(string methodName, string logText);
  }
}

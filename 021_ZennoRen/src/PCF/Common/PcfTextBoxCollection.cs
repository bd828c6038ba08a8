/*
 * A keyed collection of text boxes with XML persistence and clipboard support. GetClonedSelection
 * copies the selected boxes that belong here into a new collection for pasting. The clipboard
 * methods turn the whole collection into "TextBoxes"/"TextBox" XML text and back, and
 * CloneObjectGraph copies the collection through that same serialization.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
  internal class PcfTextBoxCollection : CollectionBaseT<String, PcfTextBox>, IXmlIOCollection, IClipboardObject
  {
    public PcfTextBoxCollection()
      : base()
    {
    }

    public PcfTextBoxCollection GetClonedSelection(SelectedObjectCollection selectedTextBoxes , bool preserveCollectionKeys)
    {
      // clone the selected TextBox objects as new TextBoxCollection that can be used to perform a new paste action
      PcfTextBoxCollection newTextBoxCollection = new PcfTextBoxCollection();
      
      // Clone the textBox objects
      foreach (PcfTextBox clonedTextBox in selectedTextBoxes)
      {
        // Every selected box must be a member of this collection; the first one that is not throws
        // an exception, and the partly filled copy is dropped.
        if (this.Contains(clonedTextBox.Key))
        {
          PcfTextBox newTextBox = clonedTextBox.CloneObjectGraph();
          
          // Without this flag, each copy keeps whatever key CloneObjectGraph gave it.
          if (preserveCollectionKeys)
          {
            newTextBox.Key = clonedTextBox.Key;
          }

          newTextBoxCollection.Add(newTextBox);
        }
        else
        {
          throw new PcfPumpException(ReflectionLib.GetMethodFullName(+1, "Missmachted association of selected textBox list with TextBoxCollection:\n" 
                                                                       + "The selected TextBox is not a member of the TextBoxCollection to be used as clone source."));
        }
      }
      
      // The new copy is marked clean, so adding the clones does not count as a change.
      newTextBoxCollection.ClearDirty();
      
      return newTextBoxCollection;
    }

    #region IXmlRepoObject Members

    public void ToXml(XmlElement xElement, string childElementName)
    {
      try
      {
        XmlLib.WriteObjectToXmlElement(this, xElement);

        foreach (PcfTextBox textBox in this)
        {
          textBox.ToXml(XmlLib.AddChildElement(xElement, childElementName));
        }
      }
			catch (PcfPumpException) { throw; }
			catch (Exception e) { throw new PcfPumpException(e); }
      
    }

    public void FromXml(XmlElement xElement, string childElementName)
    {
      try
      {
        Clear();
        // The collection is cleared first, so a null element leaves it empty.
        if (xElement == null) return;
        
        XmlLib.InitObjectFromXmlElement(this, xElement);
        
        XmlNodeList textBoxElementList = xElement.SelectNodes(String.Format("./{0}", childElementName));
        foreach (XmlElement textBoxElement in textBoxElementList)
        {
          PcfTextBox textBox = new PcfTextBox();
          textBox.FromXml(textBoxElement);
          Add(textBox);
        }
      }
			catch (PcfPumpException) { throw; }
			catch (Exception e) { throw new PcfPumpException(e); }
		}

    #endregion
    
    #region IClipboardObject Members     
    /// <summary>
    /// The string holds every box in the collection, not only a selection; use GetClonedSelection
    /// first to copy part of it.
    /// </summary>
    public string ToClipboardString(ErrorInfo errInfo)
    {
      return XmlLib.ToXmlCollectionString(this, "TextBoxes", "TextBox", "UTF-16", "0", errInfo);         
    }

    public bool FromClipboardString(string serializedXmlString, ErrorInfo errInfo)
    {
      // Null or empty input is rejected before parsing, and the error is recorded only when
      // errInfo is given.
      if (string.IsNullOrEmpty(serializedXmlString))
      {
        if (errInfo != null) errInfo.AddError("serializedXmlString is null or empty.");
        return false;
      }
      return XmlLib.FromXmlCollectionString(this, serializedXmlString, "TextBoxes", "TextBox", "0", errInfo);
    }

    // clone the TextBox objects as new TextBoxCollection too since some references are still referencing the original TextBoxCollection and may not be overwritten.
    public IClipboardObject CloneObjectGraph()
    {
      // Writing the collection to a string and reading that string into a new collection builds
      // new text box objects from the XML text instead of copying references.
      string serializedTextBoxCollectionString = XmlLib.ToSerializedXmlCollectionString(this, "TextBoxes", "TextBox", "UTF-16", "0");
      PcfTextBoxCollection newTextBoxCollection = new PcfTextBoxCollection();
      XmlLib.FromSerializedXmlCollectionString(newTextBoxCollection, serializedTextBoxCollectionString, "TextBox");
      return newTextBoxCollection;
    }
    #endregion     
  }
}

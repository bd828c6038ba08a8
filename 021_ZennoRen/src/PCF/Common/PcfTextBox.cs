/*
 * Text item placed at a world position that can appear as a leaf in the data tree and can carry an
 * optional object link. Its tree name is the text, shortened to at most 80 characters, or a fixed
 * placeholder, and CreateDataTreeNode produces a node that points back to this box's Key. ToXml
 * and FromXml persist the properties together with the text display properties and the link.
 * Copies are deep clones made through XmlLib serialization. ReplaceRawTextVariables recomputes
 * Text from RawText through a data tree.
 */
using System;
using System.Drawing;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal class PcfTextBox: TextBase, IPcfTreeObject, ITreeObject, IPcfObjectLinkSource, IXmlIO
    {
        #region Private member variables

        PcfObjectLink m_ObjectLink;

        #endregion Private member variables




        /// <summary>
        /// Initializes a new instance of the <see cref="PcfTextBox"/> class.
        /// </summary>
        public PcfTextBox()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PcfTextBox"/> class.
        /// </summary>
        public PcfTextBox(string text,
            float worldPosX, float worldPosY,
            ContentAlignment worldPosAlignment, string fontName, float fontSizeMM,
            bool fontBold, float textAngle)
        {
            // Italic and underline are reset to false explicitly; the angle, font name, size and
            // bold come from the arguments.
            this.Text = text;
            this.WorldPosX = worldPosX;
            this.WorldPosY = worldPosY;
            this.WorldPosAlignment = worldPosAlignment;
            this.DisplayPropText.TextAngle = textAngle;
            this.DisplayPropText.FontName = fontName;
            this.DisplayPropText.FontSizeMM = fontSizeMM;
            this.DisplayPropText.FontBold = fontBold;
            this.DisplayPropText.FontItalic = false;
            this.DisplayPropText.FontUnderline = false;
        }



        #region IPcfTreeObject Members


        public override string ObjectName
        {
            get
            {
                if (Text.Length > 0)
                {
                    // Texts over 80 characters are cut to 77 characters plus three dots, so the
                    // name is at most 80 characters. For example, a 100-character text yields its
                    // first 77 characters followed by "...".
                    if (Text.Length > 80) { return Text.Substring(0, 77) + "..."; }
                    return Text;
                }
                // An empty text shows the fixed placeholder.
                return "[TextBox]";
            }
        }


        public PcfObjectCategory ObjectCategory
        {
            get { return PcfObjectCategory.TextBox; }
        }

        public PcfObjectIdentity GetObjectIdentity()
        {
            return new PcfObjectIdentity(PcfObjectCategory.TextBox);
        }

        /// <summary>
        /// The node gets a new GUID of its own as Key, while ObjectKey links it back to this box's
        /// Key. It starts with no children or data items.
        /// </summary>
        public PcfDataTreeNode CreateDataTreeNode(string treeNodeName, 
            bool includeDataItems_Dummy)
        {
            return new PcfDataTreeNode(treeNodeName)
            {
                ObjectKey = Key,
                ObjectCategory = this.ObjectCategory,
                ObjectIdentity = GetObjectIdentity()
            };
        }

        #endregion IPcfTreeObject Members


        #region IPcfObjectLinkSource Members

        public PcfObjectLink ObjectLink
        {
            get { return m_ObjectLink; }
            set { m_ObjectLink = value; }
        }

        /// <summary>
        /// Visibility and the hidden-display flag live in DisplayPropText, so ToXml saves them with
        /// that child element.
        /// </summary>
        public bool Visible
        {
            get { return DisplayPropText.Visible; }
            set { DisplayPropText.Visible = value; }
        }

        public bool ShowHidden
        {
            get { return DisplayPropText.ShowHidden; }
            set { DisplayPropText.ShowHidden = value; }
        }

        /// <summary>
        /// A box counts as linked exactly when ObjectLink is non-null, and ToXml writes the
        /// ObjectLink element only in that case.
        /// </summary>
        public bool IsObjectLink
        {
            get { return (m_ObjectLink != null); }
        }


        #endregion IPcfObjectLinkSource Members


        public PcfTextBox CreateTextBoxCopy(float worldShiftX, float worldShiftY)
        {
            // The copy is a deep clone, so changing it does not affect this box. For example,
            // shifts of 5 and -2 move a copy of a box at (10, 10) to (15, 8).
            PcfTextBox newObj = this.CloneObjectGraph();

            newObj.WorldPosX += worldShiftX;
            newObj.WorldPosY += worldShiftY;

            return newObj;
        }



        public void ReplaceRawTextVariables(PcfDataTree dataTree)
        {
            // RawText is the source and Text is the result, so each call re-evaluates from the raw
            // text against the given data tree.
            this.Text = dataTree.ReplaceTextVariables(this.RawText, this.ObjectLink, -1);
        }



        #region Protected object methods

        /// <summary>
        /// Creates a deep clone object.
        /// </summary>
        public PcfTextBox CloneObjectGraph()
        {
            // create clone with XML serialization technique

            string xmlString = XmlLib.ToSerializedXmlString(this, "TextBox", "UTF-16", "0");

            // The clone starts from the parameterless constructor and takes all of its state from
            // the XML string.
            PcfTextBox newTextBox = new PcfTextBox();
            XmlLib.FromSerializedXmlString(newTextBox, xmlString);

            return newTextBox;
        }


        public override string ToString()
        {
            return ObjectName;
        }


        public void ToXml(XmlElement xElement)
        {
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // DisplayPropText is written as a separate child element, next to the persisted
                // properties.
                DisplayPropText.ToXml(XmlLib.AddChildElement(xElement, "DisplayPropText"));

                if (this.IsObjectLink)
                {
                    ObjectLink.ToXml(XmlLib.AddChildElement(xElement, "ObjectLink"));
                }
            }
            catch (PcfPumpException) { throw; }
            catch (Exception x) { throw new PcfPumpException(x); }
        }



        public void FromXml(XmlElement xElement)
        {
            if (xElement == null) { return; }

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);

                this.DisplayPropText.FromXml(XmlLib.GetChildElement(xElement, "DisplayPropText"));

                // A missing ObjectLink element leaves ObjectLink as it was. Otherwise a new link
                // of type None is created and then filled from the XML.
                XmlElement xChild = XmlLib.GetChildElement(xElement, "ObjectLink");
                if (xChild != null)
                {
                    this.ObjectLink = new PcfObjectLink(PcfObjectLinkType.None);
                    this.ObjectLink.FromXml(xChild);
                }
            }
            catch (PcfPumpException) { throw; }
            catch (Exception x) { throw new PcfPumpException(x); }
        }

        #endregion Protected object methods


    }
}

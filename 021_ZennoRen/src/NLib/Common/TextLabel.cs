using System;
using System.Linq;
//
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
//

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Raw class for a  text label on a graphic displaye area.
	/// </summary>
	internal class TextLabel:TextBase, IXmlIO
	{
		#region Constructor 
		//=====================================================
		/// <summary>
		/// Constructor for the TextLabel class.
		/// </summary>
		public TextLabel()
		{
		}
		/// <summary>
		/// Constructor for the TextLabel class.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="worldPosX"></param>
		/// <param name="worldPosY"></param>
		/// <param name="worldPosAlignment"></param>
		/// <param name="fontName"></param>
		/// <param name="fontSizeMM"></param>
		/// <param name="fontBold"></param>
		/// <param name="textAngle"></param>
		public TextLabel(string text, float worldPosX, float worldPosY,
				ContentAlignment worldPosAlignment, 
				string fontName, float fontSizeMM, bool fontBold, float textAngle)
		{
			Text = text; WorldPosX = worldPosX; WorldPosY = worldPosY;
			WorldPosAlignment = worldPosAlignment;
			DisplayPropText.TextAngle = textAngle;
			DisplayPropText.FontName = fontName;
			DisplayPropText.FontSizeMM = fontSizeMM;
			DisplayPropText.FontBold = fontBold;
			DisplayPropText.FontItalic = false;
			DisplayPropText.FontUnderline = false;
		}
		#endregion
		#region Method
		//=====================================================
		/// <summary>
		/// Clone this instance by serialziation/deserialization.
		/// </summary>
		/// <returns></returns>
		public TextLabel CloneObjectGraph()
		{
			// The clone is a deep copy made by serializing to an XML string and reading it into a
			// fresh instance, so only persisted state is copied.
			string serXml = XmlLib.ToSerializedXmlString(this, "TextLabel", "UTF-16", "0");
			TextLabel newText = new TextLabel();
			XmlLib.FromSerializedXmlString(newText, serXml);
			return newText;
		}
		#endregion
		#region IXmlIO Member 
		//=====================================================
		/// <summary>
		/// Stores this instance into an existing XmlElement instance.
		/// </summary>
		/// <param name="xElement"></param>
		public void ToXml(System.Xml.XmlElement xElement)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
				// The text display properties are stored in a child element named DisplayPropText,
				// and FromXml reads the same name.
				DisplayPropText.ToXml(XmlLib.AddChildElement(xElement, "DisplayPropText"));
			}
			catch (TextException)
			{
				throw;
			}
			catch (Exception x)
			{
				throw new TextException(x);
			}
		}
		/// <summary>
		/// Recovers this instance from an existing XmlElement instance.
		/// </summary>
		/// <param name="xElement"></param>
		public void FromXml(System.Xml.XmlElement xElement)
		{
			if (xElement == null) return;
			try
			{
				XmlLib.InitObjectFromXmlElement(this, xElement);
				DisplayPropText.FromXml(XmlLib.GetChildElement(xElement, "DisplayPropText"));
			}
			catch (TextException)
			{
				// A TextException is rethrown unchanged, and any other exception is wrapped once
				// in a TextException.
				throw;
			}
			catch (Exception x)
			{
				throw new TextException(x);
			}
		}
		#endregion
	}
}

using System;
//
using System.Xml;
//
using System.Collections.ObjectModel;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Collection of XY-curves.
	/// </summary>
	internal class XYCurveCollection:CollectionBaseT<string, XYCurve>, IXmlIOCollection
	{
		#region Constructor
		//=====================================================
		/// <summary>
		/// Constructor for XYCurveCollection class.
		/// </summary>
		public XYCurveCollection()
		{
		}
		#endregion
		#region IXmlIOCollection Member
		//=====================================================
		/// <summary>
		/// Stores this instance into an existing XmlElement instance.
		/// </summary>
		/// <param name="xElement"></param>
		/// <param name="childElementName"></param>
		public void ToXml(XmlElement xElement, string childElementName)
		{
			try
			{
				XmlLib.WriteObjectToXmlElement(this, xElement);
				foreach (XYCurve curve in this)
				{
					curve.ToXml(XmlLib.AddChildElement(xElement,
						childElementName));
				}
			}
			catch (XYCurveException)
			{
				throw;
			}
			catch (Exception x)
			{
				throw new XYCurveException(x);
			}
		}
		/// <summary>
		/// Recovers this instance fomr an existing XmlElement instance.
		/// </summary>
		/// <param name="xElement"></param>
		/// <param name="childElementName"></param>
		public void FromXml(XmlElement xElement, string childElementName)
		{
			try
			{
				// The collection is cleared before the null check, so a null element results in an
				// empty collection.
				Clear();
				if (xElement == null) return;
				XmlLib.InitObjectFromXmlElement(this, xElement);
				// Only direct children with the given name are read, in document order, and each
				// becomes a new curve.
				XmlNodeList xCurves = xElement.SelectNodes(string.Format("./{0}",
					childElementName));
				foreach (XmlElement xCurve in xCurves)
				{
					XYCurve curve = new XYCurve();
					curve.FromXml(xCurve);
					Add(curve);
				}
			}
			catch (XYCurveException)
			{
				throw;
			}
			catch (Exception x)
			{
				throw new XYCurveException(x);
			}
		}
		#endregion
	}
}

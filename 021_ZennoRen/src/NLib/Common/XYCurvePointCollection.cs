/*
 * Stores XYCurvePoint items, answers range questions by scanning every item, reorders them by X or
 * Y through two private comparers, and round-trips them through XML. ToXml writes the collection's
 * own persisted attributes, then one child element per point in the current order. FromXml clears
 * the collection and rebuilds it from the matching direct child elements, so the loaded order
 * follows document order. The range properties read the current contents on each call and cache
 * nothing, so they stay correct after sorting, adding or loading.
 */
#region [Using]

using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

#endregion

namespace ZennoRen.NLib.Common
{
   /// <summary>
   /// XYCurvePointCollection class.
   /// </summary>
   internal class XYCurvePointCollection : CollectionBaseT<string, XYCurvePoint>, IXmlIOCollection
   {
      #region [Constructors]

      /// <summary>
      /// Constructor.
      /// </summary>
      public XYCurvePointCollection()
         : base()
      {
      }

      #endregion

      #region [Properties]

      /// <summary>
      /// XMin.
      /// </summary>
      public double XMin
      {
         get
         {
            // An empty collection reports 0 rather than failing, so callers cannot tell "no
            // points" from a real minimum of 0; check Count when that matters.
            double value = 0;
            if (this.Count > 0)
            {
               // Seeding with the first point keeps the result exact; for X values 3, -1, 5 the
               // scan goes 3 → -1 → -1 and returns -1.
               value = this[0].X;
               for (int index = 1; index < this.Count; index++)
               {
                  value = Math.Min(this[index].X, value);
               }
            }
            return value;
         }
      }

      /// <summary>
      /// XMax.
      /// </summary>
      public double XMax
      {
         get
         {
            double value = 0;
            if (this.Count > 0)
            {
               value = this[0].X;
               for (int index = 1; index < this.Count; index++)
               {
                  value = Math.Max(this[index].X, value);
               }
            }
            return value;
         }
      }

      /// <summary>
      /// YMin.
      /// </summary>
      public double YMin
      {
         get
         {
            double value = 0;
            if (this.Count > 0)
            {
               value = this[0].Y;
               for (int index = 1; index < this.Count; index++)
               {
                  value = Math.Min(this[index].Y, value);
               }
            }
            return value;
         }
      }

      /// <summary>
      /// YMax.
      /// </summary>
      public double YMax
      {
         get
         {
            // As with the other range properties, an empty collection yields 0 and otherwise the
            // first point seeds the scan.
            double value = 0;
            if (this.Count > 0)
            {
               value = this[0].Y;
               for (int index = 1; index < this.Count; index++)
               {
                  value = Math.Max(this[index].Y, value);
               }
            }
            return value;
         }
      }

      /// <summary>
      /// YMaxIndex.
      /// </summary>
      public int YMaxIndex
      {
         get
         {
            // -1 marks an empty collection, so the result can be used as an index only after
            // checking it is non-negative.
            int maxYIndex = -1;
            double maxY = 0;
            if (this.Count > 0)
            {
               maxY = this[0].Y;
               maxYIndex = 0;
               for (int index = 1; index < this.Count; index++)
               {
                  // The strict comparison keeps the first of equal maxima: for Y values 2, 7, 7
                  // the index stays 1.
                  if (this[index].Y > maxY)
                  {
                     maxY = this[index].Y;
                     maxYIndex = index;
                  }
               }
            }
            return maxYIndex;
         }
      }
      #endregion
      #region [Methods]

      /// <summary>
      /// SortByX.
      /// </summary>
      /// <param name="sortAscending"></param>
      public void SortByX(bool sortAscending = true)
      {
         // Reorders the items in place with the comparer below; points with equal X compare as 0,
         // so their relative order is left to the base sort.
         this.Sort(new SortXYPointXHelper(sortAscending));
      }

      /// <summary>
      /// SortByY.
      /// </summary>
      /// <param name="sortAscending"></param>
      public void SortByY(bool sortAscending = true)
      {
         this.Sort(new SortXYPointYHelper(sortAscending));
      }

      /// <summary>
      /// ToArray.
      /// </summary>
      /// <returns>Array of XYCurvePoint.</returns>
      public new XYCurvePoint[] ToArray()
      {
         // Declared with new so callers get a typed XYCurvePoint array; it only delegates to the
         // base implementation.
         return base.ToArray();
      }

      /// <summary>
      /// Convert to Xml element.
      /// </summary>
      /// <param name="xElement">Xml element.</param>
      /// <param name="childElementName">Child element name.</param>
      public void ToXml(XmlElement xElement, string childElementName)
      {
         try
         {  // Write my Persist... fields to the XmlElement xElement.
            // The collection's own persisted attributes go on the parent element before any child
            // elements are appended.
            XmlLib.WriteObjectToXmlElement(this, xElement);

            // Write child objects
            foreach (XYCurvePoint childCollectionItem in this)
            {
               // Each point gets a new child element named childElementName, so FromXml must be
               // given the same name to find them again.
               childCollectionItem.ToXml(XmlLib.AddChildElement(xElement, childElementName));
            }
         }
         catch (XYPointException ex)
         {  // Re-throw only
            // An XYPointException from a point passes on unchanged so it is not wrapped twice; any
            // other exception is wrapped below.
            throw;
         }
         catch (Exception ex)
         {  // Encapsulate in our exception for external calls
            throw new XYPointException(ex);
         }
      }

      /// <summary>
      /// Initialise from Xml element.
      /// </summary>
      /// <param name="xElement">Xml element.</param>
      /// <param name="childElementName">Child element name.</param>
      public void FromXml(XmlElement xElement, string childElementName)
      {
         try
         {  
            // Clearing before the null check means a null element leaves an empty collection
            // rather than the previous contents.
            this.Clear(); // empty collection first
            if (xElement == null)
            {
               return; // nothing to load
            }

            // Initialises object from element attributes
            XmlLib.InitObjectFromXmlElement(this, xElement);

            // Read child objects
            foreach (XmlElement childElement in
               xElement.SelectNodes(string.Format("./{0}", childElementName)))
            {
               // The 0,0 point is only a starting value; FromXml fills it from the child element
               // before it is added.
               XYCurvePoint childItem = new XYCurvePoint(0, 0);
               childItem.FromXml(childElement);
               this.Add(childItem);
            }
         }
         catch (XYPointException ex)
         {  // Re-throw only
            throw;
         }
         catch (Exception ex)
         {  // Encapsulate in our exception for external calls
            throw new XYPointException(ex);
         }
      }
      #endregion
      
      /// <summary>
      /// SortXYPointXHelper.
      /// </summary>
      private class SortXYPointXHelper : IComparer<XYCurvePoint>
      {
         /// <summary>
         /// SortAscending.
         /// </summary>
         private bool m_sortAscending = true;

         /// <summary>
         /// Constructor.
         /// </summary>
         /// <param name="sortAscending">SortAscending.</param>
         public SortXYPointXHelper(bool sortAscending)
         {
            this.m_sortAscending = sortAscending;
         }

         /// <summary>
         /// Compare.
         /// </summary>
         /// <param name="obj1">Object 1.</param>
         /// <param name="obj2">Object 2.</param>
         /// <returns>Int.</returns>
         public Int32 Compare(XYCurvePoint obj1, XYCurvePoint obj2)
         {
            // Equal X values return 0 before the direction is checked, so ties compare as equal in
            // both directions.
            if (obj1.X == obj2.X)
            {
               return 0;
            }
            if (this.m_sortAscending)
            {
               if (obj1.X < obj2.X)
               {
                  return -1;
               }
               else
               {
                  return 1;
               }
            }
            else
            {
               // Descending mode inverts the signs: for X values 1 and 4, obj1 < obj2 returns 1,
               // so 4 is ordered before 1.
               if (obj1.X < obj2.X)
               {
                  return 1;
               }
               else
               {
                  return -1;
               }
            }
         }
      }

      /// <summary>
      /// SortXYPointYHelper.
      /// </summary>
      private class SortXYPointYHelper : IComparer<XYCurvePoint>
      {
         /// <summary>
         /// SortAscending.
         /// </summary>
         private bool m_sortAscending = true;

         /// <summary>
         /// Constructor.
         /// </summary>
         /// <param name="sortAscending">SortAscending.</param>
         public SortXYPointYHelper(bool sortAscending)
         {
            this.m_sortAscending = sortAscending;
         }

         /// <summary>
         /// Compare.
         /// </summary>
         /// <param name="obj1">Object 1.</param>
         /// <param name="obj2">Object 2.</param>
         /// <returns>Int.</returns>
         public Int32 Compare(XYCurvePoint obj1, XYCurvePoint obj2)
         {
            // Same scheme as the X comparer, applied to Y; equal Y values return 0 in both
            // directions.
            if (obj1.Y == obj2.Y)
            {
               return 0;
            }
            if (this.m_sortAscending)
            {
               if (obj1.Y < obj2.Y)
               {
                  return -1;
               }
               else
               {
                  return 1;
               }
            }
            else
            {
               // In descending mode a smaller Y is ordered after a larger one.
               if (obj1.Y < obj2.Y)
               {
                  return 1;
               }
               else
               {
                  return -1;
               }
            }
         }
      }
   }
}

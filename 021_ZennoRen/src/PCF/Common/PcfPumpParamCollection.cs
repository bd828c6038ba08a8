namespace ZennoRen.PCF.Common
{
   using System;
   using System.Collections.Generic;
   using System.Xml;

   using ZennoRen.NLib.Common;

   /// <summary>
   /// Collection of PcfPumpParam objects.
   /// </summary>
   internal class PcfPumpParamCollection : PcfBaseCollection<PcfPumpParam>, IXmlIOCollection
   {
      #region Constructors, Dispose  --------------------------------------------------------

      /// <summary>
      /// Initializes a new instance of the PcfPumpParamCollection class.
      /// </summary>
      public PcfPumpParamCollection () 
      {
      }

      #endregion


      #region Public Methods  ----------------------------------------------------------------

      /// <summary>Adds pump param</summary>
      public PcfPumpParam Add (PcfPumpParam pumpParam)
      {
         // Returns the same instance, so a caller can add a parameter and keep working with it in
         // one expression.
         base.Add(pumpParam);
         return pumpParam;
      } // Add


      /// <summary>
      /// Checks if a parameter of the specified type exists.
      /// </summary>
      public bool IsParam (PcfPumpParamType paramType)
      {
         return (FindParam (paramType) != null);
      }


      /// <summary>
      /// Finds the first parameter of the specified type.
      /// </summary>
      public PcfPumpParam FindParam (PcfPumpParamType paramType)
      {
         foreach (PcfPumpParam item in this)
         {
            // Only the first match counts; any later parameters of the same type are ignored by
            // every single-result lookup and by SetVal/GetVal.
            if (item.ParamType == paramType)
            {
               return item;
            }
         }

         return null;
      } // FindParam


      /// <summary>
      /// Finds a parameter by specified type and doulbe value.
      /// </summary>
      public PcfPumpParam FindParam (PcfPumpParamType paramType, double paramValue)
      {
         foreach (PcfPumpParam item in this)
         {
            // The double comparison is exact, so a computed value that differs only by rounding
            // will not match, and NaN never matches.
            if (item.ParamType == paramType &&
                item.ValueDouble == paramValue)
            {
               return item;
            }
         }

         return null;
      } // FindParam


      /// <summary>
      /// Finds a parameter by specified type and string value.
      /// </summary>
      public PcfPumpParam FindParam (PcfPumpParamType paramType, string paramValue)
      {
         foreach (PcfPumpParam item in this)
         {
            // The comparison is ordinal and case-sensitive; two null strings count as equal.
            if (item.ParamType == paramType &&
                String.Compare(item.ValueString, paramValue) == 0)
            {
               return item;
            }
         }

         return null;
      } // FindParam


      /// <summary>
      /// Finds all params of the specified type(s).
      /// </summary>
      public List<PcfPumpParam> FindParams (params PcfPumpParamType[] paramTypes)
      {
         List <PcfPumpParam> newList = new List<PcfPumpParam>();

         foreach (PcfPumpParam item in this)
         {
            // A parameter is selected if its type matches any of the given types; with no types
            // given, the list is empty.
            if (Array.IndexOf(paramTypes, item.ParamType) >= 0)
            {
               newList.Add(item);
            }
         }

         return newList;
      }  // FindParams


      /// <summary>
      /// Deletes parameter of the specified type from the collection (if exist).
      /// </summary>
      public void DeleteParam (PcfPumpParamType paramType)
      {
         PcfPumpParam pumpParam = FindParam(paramType);

         if (pumpParam != null)
         {
            Remove (pumpParam);
         }
      } // DeleteParam


      /// <summary>
      /// Deletes all parameters of the specified type(s) from the collection (if exist).
      /// </summary>
      public void DeleteParams (params PcfPumpParamType[] paramTypes)
      {
         // Matches are gathered into a separate list first, because removing items while
         // enumerating the collection itself would invalidate the enumerator.
         List<PcfPumpParam> newList = FindParams(paramTypes);

         foreach (PcfPumpParam item in newList)
         {
            Remove (item);
         }
      }  // DeleteParams


      /// <summary>
      /// Sets integer or double value for the selected parameter type. If parameter type does not exist, it is added to the collection.
      /// </summary>
      /// <param name="paramType">Parameter type to set.</param>
      /// <param name="paramValue">Parameter value to set.</param>	
      public void SetVal (PcfPumpParamType paramType, double paramValue)
      {
         // If several parameters share the type, only the first is updated.
         PcfPumpParam pumpParam = FindParam(paramType);
         
         if (pumpParam == null)
         {
            pumpParam = new PcfPumpParam (paramType);
            Add (pumpParam);
         }

         pumpParam.ValueDouble = paramValue;
         // A numeric parameter has its string value set to empty, so GetVal for a string returns
         // "" rather than the default.
         pumpParam.ValueString = "";
      } // SetVal

 
      /// <summary>
      /// Sets string value for the selected parameter type. If parameter type does not exist, it is added to the collection.
      /// </summary>
      /// <param name="paramType">Parameter type to set.</param>
      /// <param name="paramValue">Parameter value to set.</param>	
      public void SetVal (PcfPumpParamType paramType, string paramValue)
      {
         PcfPumpParam pumpParam = FindParam(paramType);

         if (pumpParam == null)
         {
            pumpParam = new PcfPumpParam (paramType);
            Add (pumpParam);
         }

         // NaN marks the parameter as a string parameter, and the double GetVal throws when it
         // sees NaN.
         pumpParam.ValueDouble = double.NaN;
         pumpParam.ValueString = paramValue;
      } // SetVal


      /// <summary>
      /// Get parameter value of the specified type. PcfPumpException will be generated when the actually retrieved parameter was not of the expected type.
      /// </summary>
      /// <param name="paramType">Enum parameter type.</param>
      /// <param name="defaultValue">The value used if parameter is not found.</param>
      /// <returns>The value of parameter. Throws PcfPumpException.</returns>
      public double GetVal (PcfPumpParamType paramType, double defaultValue)
      {
         foreach (PcfPumpParam item in this)
         {
            if (item.ParamType == paramType)
            {
               // A parameter stored as NaN through SetVal(double) is also treated as non-double
               // and throws.
               if (double.IsNaN(item.ValueDouble))
               {
                  throw new PcfPumpException (String.Format(@"Parameter {0} is not of type double.", paramType));
               }
               return item.ValueDouble;
            }
         }

         return defaultValue;
      } // GetVal


      /// <summary>
      /// Get parameter value of the specified type. PcfPumpException will be generated when the actually retrieved parameter was not of the expected type.
      /// </summary>
      /// <param name="paramType">Enum parameter type.</param>
      /// <param name="defaultValue">The value used if parameter is not found.</param>
      /// <returns>The value of parameter. Throws PcfPumpException.</returns>
      public string GetVal (PcfPumpParamType paramType, string defaultValue)
      {
         foreach (PcfPumpParam item in this)
         {
            if (item.ParamType == paramType)
            {
               // The string is returned even for a numeric parameter, in which case it is the
               // empty string written by SetVal.
               return item.ValueString;
            }
         }

         return defaultValue;
      } // GetVal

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
            
            foreach (PcfPumpParam item in this)
            {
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
            this.Clear();

            if (xElement == null)
            {
               return;
            }

            XmlLib.InitObjectFromXmlElement (this, xElement);
            XmlNodeList typeNodes = xElement.SelectNodes (String.Format (@"./{0}", childElementName));
            foreach (XmlElement typeNode in typeNodes)
            {
               // The placeholder type None is replaced by FromXml when the element contains the
               // real type.
               PcfPumpParam item = new PcfPumpParam(PcfPumpParamType.None);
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
   } // Class PcfPumpParamCollection
}

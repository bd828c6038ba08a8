using System;
using System.Text;
using System.Data;
using System.Xml;
using System.Reflection;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Imaging;

namespace ZennoRen.NLib.Common
{
   internal static class XmlLib
   {
      public const string EncodingUTF8 = "UTF-8";
      public const string EncodingUTF16 = "UTF-16";

      #region Read values out of XML nodes

      /// <summary>
      /// Returns the specified attribute value of the XML element.
      /// If the attribute does not exist, the specified default value is returned.
      /// </summary>
      public static bool GetElementAttrValue(XmlElement xNode, string attrName, bool defaultValue)
      {
         // Convert.ToBoolean accepts only "True" or "False" in any letter case. Any other text
         // throws, and no default is used as a fallback.
         return Convert.ToBoolean(GetElementAttrValue(xNode, attrName, defaultValue.ToString()));
      }

      /// <summary>
      /// Returns the specified attribute value of the XML element.
      /// If the attribute does not exist, the specified default value is returned.
      /// </summary>
      public static int GetElementAttrValue(XmlElement xNode, string attrName, int defaultValue)
      {
         return ConvLib.StringToInt32(GetElementAttrValue(xNode, attrName, defaultValue.ToString()));
      }

      /// <summary>
      /// Returns the specified attribute value of the XML element.
      /// If the attribute does not exist, the specified default value is returned.
      /// </summary>
      public static double GetElementAttrValue(XmlElement xNode, string attrName, double defaultValue)
      {
         return ConvLib.StringToDouble(GetElementAttrValue(xNode, attrName, defaultValue.ToString()));
      }

      /// <summary>
      /// Returns the specified attribute value of the XML element.
      /// If the attribute does not exist, the specified default value is returned.
      /// </summary>
      public static float GetElementAttrValue(XmlElement xNode, string attrName, float defaultValue)
      {
         return ConvLib.StringToSingle(GetElementAttrValue(xNode, attrName, defaultValue.ToString()));
      }

      /// <summary>
      /// Returns the specified attribute value of the XML element.
      /// If the attribute does not exist, the specified default value is returned.
      /// </summary>
      public static TEnumType GetElementAttrValue<TEnumType>(XmlElement xNode, string attrName, TEnumType defaultEnumValue)
      {
         // The default's name is used as the fallback text, so a missing attribute parses back to
         // the same enum value.
         string enumString = GetElementAttrValue(xNode, attrName, defaultEnumValue.ToString());
         return EnumLib.GetEnumVal<TEnumType>(enumString, defaultEnumValue);
      }

      /// <summary>
      /// Returns the specified attribute value of the XML element.
      /// If the attribute does not exist, the specified default value is returned.
      /// </summary>
      public static string GetElementAttrValue(XmlElement xNode, string attrName, string defaultValue)
      {
         if (xNode.HasAttribute(attrName))
         {            
            // An attribute that is present but empty returns "", not the default. The typed
            // overloads then pass "" on to their converters.
            return xNode.GetAttribute(attrName);
         }
         else return defaultValue;
      }

      #endregion

      #region XML element stuff

      public static void ClearChildNodes(XmlElement xParentNode)
      {
         while (xParentNode.ChildNodes.Count > 0) xParentNode.RemoveChild(xParentNode.FirstChild);
      }

      public static XmlComment AddSeparator(XmlElement xParentElement, string separator)
      {
         XmlComment xComment = xParentElement.OwnerDocument.CreateComment(separator);
         return (XmlComment)xParentElement.AppendChild(xComment);
      }

      /// <summary>
      /// Create a child element and add it to the parent element.
      /// </summary>
      public static XmlElement AddChildElement(this XmlElement xParentElement, string childElementName)
      {
         XmlElement xDocNode = xParentElement.OwnerDocument.CreateElement(childElementName);
         xParentElement.AppendChild(xDocNode);
         return xDocNode;
      }

      /// <summary>
      /// Get the first occurrance of the child element in the parent element.
      /// </summary>
      public static XmlElement GetChildElement(this XmlElement xParentElement, string childElementName)
      {
         return GetChildElement(xParentElement, childElementName, (ErrorInfo)null);
      }

      /// <summary>
      /// Get the first occurrance of the child element in the parent element.
      /// </summary>
      public static XmlElement GetChildElement_Exception(XmlElement xParentElement, string childElementName)
      {
         XmlElement xChildElement = GetChildElement(xParentElement, childElementName, (ErrorInfo)null);
         // Unlike the ErrorInfo overload, this version throws on a missing child instead of
         // returning null.
         if (xChildElement == null) throw new XmlLibException(string.Format("Cannot find child element <{0}> in parent element <{1}>.", childElementName, xParentElement.Name));
         return xChildElement;
      }

      /// <summary>
      /// Get the first occurrance of the child element in the parent element.
      /// </summary>
      public static XmlElement GetChildElement(XmlElement xParentElement, string childElementName, ErrorInfo errInfo)
      {
         // The child name is inserted directly into the XPath, so it must be a plain element name
         // with no quotes or path syntax.
         XmlNode xChildElement = xParentElement.SelectSingleNode(String.Format("./{0}", childElementName));
         if (xChildElement != null) return (XmlElement)xChildElement;
         else
         {
            if (errInfo != null) errInfo.AddError("Cannot find child element <{0}> in parent element <{1}>.", childElementName, xParentElement.Name);
            return null;
         }
      }

      /// <summary>
      /// Get the child element in the parent element based on the child element's attribute name and value.
      /// </summary>
      public static XmlElement GetChildElement(
         XmlElement xParentElement,
         string childElementName, string attrName, string attrValue)
      {
         // The value is placed inside double quotes in the XPath. A value that contains a double
         // quote produces an invalid expression.
         string strXPath = String.Format("./{0}[@{1}=\"{2}\"]", childElementName, attrName, attrValue);
         return (XmlElement)xParentElement.SelectSingleNode(strXPath);
      }

      /// <summary>
      /// Returns the value of the child element.
      /// </summary>
      public static int GetChildElementValue(XmlElement xParentElement, string childElementName, int defaultValue)
      {
         return ConvLib.StringToInt32(GetChildElementValue(xParentElement, childElementName, defaultValue.ToString()));
      }

      /// <summary>
      /// Returns the value of the child element.
      /// </summary>
      public static float GetChildElementValue(XmlElement xParentElement, string childElementName, float defaultValue)
      {
         return ConvLib.StringToSingle(GetChildElementValue(xParentElement, childElementName, defaultValue.ToString()));
      }

      /// <summary>
      /// Returns the value of the child element.
      /// </summary>
      public static double GetChildElementValue(XmlElement xParentElement, string childElementName, double defaultValue)
      {
         return ConvLib.StringToDouble(GetChildElementValue(xParentElement, childElementName, defaultValue.ToString()));
      }

      /// <summary>
      /// Returns the value of the child element.
      /// </summary>
      public static bool GetChildElementValue(XmlElement xParentElement, string childElementName, bool defaultValue)
      {
         return Convert.ToBoolean(GetChildElementValue(xParentElement, childElementName, defaultValue.ToString()));
      }

      /// <summary>
      /// Returns the value of the child element.
      /// </summary>
      public static TEnumType GetChildElementValue<TEnumType>(XmlElement xParentElement, string childElementName, TEnumType defaultEnumValue)
      {
         string enumString = GetChildElementValue(xParentElement, childElementName, defaultEnumValue.ToString());
         return EnumLib.GetEnumVal<TEnumType>(enumString, defaultEnumValue);
      }

      /// <summary>
      /// Returns the value of the child element.
      /// </summary>
      public static string GetChildElementValue(XmlElement xParentElement, string childElementName, string defaultValue)
      {
         XmlElement xChildElement = (XmlElement)xParentElement.SelectSingleNode(String.Format("./{0}", childElementName));
         // Surrounding whitespace is trimmed, and an element that exists but is empty returns "",
         // not the default.
         if (xChildElement != null) return xChildElement.InnerText.Trim();
         else return defaultValue;
      }

      /// <summary>
      /// Copies the specified XML node and sub-nodes from either the same XML
      /// document of a different XML document. If the XML node is copied from
      /// a different document, the XML node is copied from an 'outside' document.
      /// </summary>
      public static XmlNode MoveXmlNode(XmlNode xmlNodeToMove, XmlNode newParentXmlNode)
      {
         if (xmlNodeToMove == null) throw new ArgumentNullException("xmlNodeToMove");
         if (newParentXmlNode == null) throw new ArgumentNullException("newParentXmlNode");

         if (object.ReferenceEquals(xmlNodeToMove.OwnerDocument, newParentXmlNode.OwnerDocument))
         {
            // Walking from the new parent up to the root detects whether the node would become its
            // own ancestor. AppendChild would also refuse that case, but this check fails before
            // the node is detached.
            for (XmlNode n = newParentXmlNode; n != null; n = n.ParentNode)
            {
               if (object.ReferenceEquals(n, xmlNodeToMove))
               {
                  throw new InvalidOperationException();
               }
            }
            // The node is detached first, so it is reparented and not duplicated.
            if (xmlNodeToMove.ParentNode != null) xmlNodeToMove.ParentNode.RemoveChild(xmlNodeToMove);
            return newParentXmlNode.AppendChild(xmlNodeToMove);
         }
         else
         {
            // ImportNode makes a deep copy owned by the target document. The original is then
            // removed from its own tree, which makes this a move across documents.
            XmlNode xmlNodeImported = newParentXmlNode.OwnerDocument.ImportNode(xmlNodeToMove, true);
            if (xmlNodeToMove.ParentNode != null) xmlNodeToMove.ParentNode.RemoveChild(xmlNodeToMove);
            return newParentXmlNode.AppendChild(xmlNodeImported);
         }
      }

      #endregion

      #region Serialize (write) data structures as Xml

      /// <summary>
      /// Reads the contents of the specified XML element and converts these contents
      /// into a metafile.
      /// </summary>
      /// <param name="xElement">XML element to read data from.</param>
      /// <param name="errInfo">ErrorInfo object.</param>
      /// <returns>Metafile object; null if the specified XML element doesn't
      /// contain a valid metafile.</returns>
      public static Metafile ReadMetafileData(XmlElement xElement, ref string placeableWmfSettings, ref int dataSize, ErrorInfo errInfo)
      {
         placeableWmfSettings = "";         

         dataSize = GetElementAttrValue(xElement, "MetafileDataSize", 0);
         // A size of zero, or a missing size attribute, means no metafile was stored. The element
         // text is not read at all in that case.
         if (dataSize == 0) return null;

         bool isDataCompressed = GetElementAttrValue(xElement, "IsDataCompressed", false);

         try
         {
            placeableWmfSettings = GetElementAttrValue(xElement, "PlaceableWmfSettings", "");

            // Convert the Base64 UUEncoded string in the XmlElement into an array of bytes.
            byte[] metafileData = (isDataCompressed ?
               GenLib.DecompressByteArray(Convert.FromBase64String(xElement.InnerText), errInfo) : Convert.FromBase64String(xElement.InnerText));

            // A non-empty PlaceableWmfSettings attribute is what marks the stored bytes as
            // placeable WMF.
            return MetafileLib.CreateMetafileFromByteArray(metafileData, placeableWmfSettings.Length > 0, errInfo);
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return null;
         }
      }

      /// <summary>
      /// Writes the specified metafile to the specified XML element. If the
      /// metafile is null writes just "0" to the XML.
      /// </summary>
      /// <param name="xElement">XML element to write the metafile data to.</param>
      /// <param name="metafile">Metafile, or null.</param>
      /// <param name="placeableWmfSettings">Placeable Wmf settings.</param>
      /// <param name="errInfo">ErrorInfo object.</param>
      /// <returns>Returns boolean true if successful.</returns>
      public static bool WriteMetafileData(XmlElement xElement, Metafile metafile, string placeableWmfSettings, ErrorInfo errInfo)
      {
         try
         {
            if (metafile == null)
            {
               xElement.SetAttribute("MetafileDataSize", "0");
               xElement.SetAttribute("IsDataCompressed", false.ToString());
               xElement.InnerText = "";
            }
            else
            {
               // Passing null here throws, and the exception is reported through errInfo with a
               // false result. Use "" when no placeable settings apply.
               if (placeableWmfSettings.Length > 0)
               {
                  xElement.SetAttribute("PlaceableWmfSettings", placeableWmfSettings);
               }

               byte[] metafileData = MetafileLib.CreateByteArrayFromMetafile(metafile, placeableWmfSettings, errInfo);
               if (metafileData != null)
               {
                  // Only data larger than 1024 bytes is compressed. If compression fails, the
                  // element is written as empty (size 0), not stored uncompressed.
                  if (metafileData.Length > 1024)
                  {
                     // Compress metafile data stream:
                     byte[] compressedMetafileData = GenLib.CompressByteArray(metafileData, errInfo);
                     if (compressedMetafileData != null)
                     {
                        // The stored size is the compressed length, not the original metafile
                        // length. ReadMetafileData only tests this value against zero.
                        xElement.SetAttribute("MetafileDataSize", compressedMetafileData.Length.ToString());
                        xElement.SetAttribute("IsDataCompressed", true.ToString());
                        xElement.InnerText = Convert.ToBase64String(compressedMetafileData);
                     }
                     else
                     {
                        xElement.SetAttribute("MetafileDataSize", "0");
                        xElement.SetAttribute("IsDataCompressed", false.ToString());
                        xElement.InnerText = "";
                     }
                  }
                  else
                  {
                     xElement.SetAttribute("MetafileDataSize", metafileData.Length.ToString());
                     xElement.SetAttribute("IsDataCompressed", false.ToString());
                     xElement.InnerText = Convert.ToBase64String(metafileData);
                  }
               }
               else
               {
                  // A metafile that cannot be converted to bytes is stored as empty, yet the
                  // method still returns true.
                  xElement.SetAttribute("MetafileDataSize", "0");
                  xElement.SetAttribute("IsDataCompressed", false.ToString());
                  xElement.InnerText = "";
               }
            }
            return true;
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return false;
         }
      }

      /// <summary>
      /// Read raster image from XML element.
      /// </summary>
      public static Image ReadRasterImageData(XmlElement xElement, ref int dataSize, ErrorInfo errInfo)
      {
         dataSize = GetElementAttrValue(xElement, "RasterImageDataSize", 0);
         if (dataSize == 0) return null;

         try
         {
            // Convert the Base64 UUEncoded string in the XmlElement into a memory stream.                
            byte[] rasterImageData = new byte[dataSize];
            // FromBase64String returns a new array, so the buffer sized from dataSize is
            // discarded. The stored size only serves as an empty/non-empty flag.
            rasterImageData = Convert.FromBase64String(xElement.InnerText);
            MemoryStream memoryStream = new MemoryStream(rasterImageData);
            memoryStream.Seek(0, SeekOrigin.Begin);
            // GDI+ requires the source stream to stay open for the lifetime of a stream-based
            // Image, so memoryStream is intentionally not disposed here.
            Image rasterImage = Image.FromStream(memoryStream);
            return rasterImage;
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return null;
         }
      }

      /// <summary>
      /// Write raster image to XML element.
      /// </summary>
      public static bool WriteRasterImageData(XmlElement xElement, Image rasterImage, ErrorInfo errInfo)
      {
         try
         {
            if (rasterImage == null)
            {
               xElement.SetAttribute("RasterImageDataSize", "0");
               xElement.InnerText = "";
            }
            else
            {
               // Supported raster image formats:
               ImageFormat imageFormat = rasterImage.RawFormat;
               // Only the formats listed here are accepted. A Metafile or a Bitmap with MemoryBmp
               // format fails this check and returns false.
               if (
                  !imageFormat.Equals(ImageFormat.Bmp) &&
                  !imageFormat.Equals(ImageFormat.Gif) &&
                  !imageFormat.Equals(ImageFormat.Jpeg) &&
                  !imageFormat.Equals(ImageFormat.Png) &&
                  !imageFormat.Equals(ImageFormat.Tiff))
               {
                  if (errInfo != null) errInfo.AddError("Raster image format = {0} not supported", imageFormat);
                  return false;
               }

               MemoryStream memoryStream = new MemoryStream();

               // NOTE: If the metafile is loaded with the image, the following call will fail.
               // Unload the metafile from the image at the application side.
               rasterImage.Save(memoryStream, rasterImage.RawFormat);
               byte[] rasterImageData = memoryStream.ToArray();
               // The stored size is the length of the encoded image in bytes, measured before
               // Base64 conversion.
               xElement.SetAttribute("RasterImageDataSize", rasterImageData.Length.ToString());
               xElement.InnerText = Convert.ToBase64String(rasterImageData);

               memoryStream.Close();
               memoryStream.Dispose();
            }
            return true;
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return false;
         }
      }

      /// <summary>
      /// Read DataSet from XML element.
      /// </summary>
      public static DataSet ReadDataSetFromXml(XmlElement xElement, ref int dataSize, ErrorInfo errInfo)
      {
         dataSize = GetElementAttrValue(xElement, "DataSetDataSize", 0);
         if (dataSize == 0) return null;

         try
         {
            // Convert the Base64 UUEncoded string in the XmlElement into a memory stream.                
            byte[] dsData = new byte[dataSize];
            // The stored bytes must be a compressed DataSet as produced by
            // SerializeDataSetCompressed in WriteDataSetToXml.
            dsData = Convert.FromBase64String(xElement.InnerText);                        
            DataSet ds = AdoLib.DeserializeCompressedDataSetBytes(dsData, null);
            return ds;
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return null;
         }
      }

      /// <summary>
      /// Write DataSet to XML element.
      /// </summary>
      public static bool WriteDataSetToXml(XmlElement xElement, DataSet dataSetToXml, ErrorInfo errInfo)
      {
         try
         {
            if (dataSetToXml == null)
            {
               xElement.SetAttribute("DataSetDataSize", "0");
               xElement.InnerText = "";
            }
            else
            {
               byte[] dataSetData = AdoLib.SerializeDataSetCompressed(dataSetToXml, null);
               xElement.SetAttribute("DataSetDataSize", dataSetData.Length.ToString());
               xElement.InnerText = Convert.ToBase64String(dataSetData);
            }
            return true;
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return false;
         }
      }

      #endregion

      #region Read/write XML file

      public static void RemoveCommentNodes(XmlNode xNode)
      {
         // Recursive.
         for (int i = 0; i < xNode.ChildNodes.Count; )
         {
            if (xNode.ChildNodes[i].NodeType == XmlNodeType.Comment)
            {
               // Remove comment nodes recursively with both individual comments and comment blocks.
               xNode.RemoveChild(xNode.ChildNodes[i]);
               // Do NOT advance -- just look at the newly shifted in child node.
            }
            else
            {
               RemoveCommentNodes(xNode.ChildNodes[i]);
               i++;
            }
         }
      }

      /// <summary>
      /// Open an XML document from a given file. Performs some initial checking.
      /// </summary>
      public static XmlDocument OpenXmlDoc_File(string fileSpec, string requiredRootElementNameList, string supportedFileVersionList, string encryptionPassword, bool removeCommentNodes, ErrorInfo errInfo)
      {
         fileSpec = GenLib.ReplaceFileSpecVar(fileSpec);

         if (File.Exists(fileSpec))
         {
            try
            {
               XmlDocument xmlDoc;
               FileStream fileStream = new FileStream(fileSpec, FileMode.Open, FileAccess.Read);
               xmlDoc = OpenXmlDoc_Stream(fileStream, requiredRootElementNameList, supportedFileVersionList, encryptionPassword, removeCommentNodes, errInfo);
               fileStream.Close();

               return xmlDoc;
            }
            catch (Exception ex)
            {
               if (errInfo != null) errInfo.AddException(ex);
               return null;
            }
         }
         else
         {
            if (errInfo != null)
            {
               errInfo.AddError("Cannot find XML file '{0}'.", fileSpec);
            }
            return null;
         }
      }

      /// <summary>
      /// Open an XML document from a stream. Performs some initial checking.
      /// </summary>
      public static XmlDocument OpenXmlDoc_Stream(Stream sourceStream, string requiredRootElementNameList, string supportedFileVersionList, string encryptionPassword, bool removeCommentNodes, ErrorInfo errInfo)
      {
         Stream workStream = null;
         try
         {
            XmlDocument xmlDoc = new XmlDocument();
            // With a null resolver, external DTDs and entities are never fetched while loading.
            xmlDoc.XmlResolver = null;

            // If the byte stream is compress, decompress first:
            if (GenLib.IsStreamCompressed(sourceStream, "1F-8B-08"))
            {
               workStream = new MemoryStream();
               // On failure this returns null, and the finally block still closes the temporary
               // MemoryStream.
               if (!GenLib.CompressOrDecompressStream_GZIP(sourceStream, workStream, false, errInfo)) return null;
               workStream.Seek(0, SeekOrigin.Begin);
            }
            else
            {
               // workStream aliases the caller's stream here, so the finally block closes and
               // disposes the caller's stream on every path.
               workStream = sourceStream;
            }

            // A null or empty password means the stream is loaded as plain XML. A wrong password
            // surfaces as an exception during Load and is reported through errInfo.
            if (!string.IsNullOrEmpty(encryptionPassword))
            {
               // If password-based encryption is specified, decrypt the stream first:
               CryptoStream workCryptoStream = GenLib.GetDecryptingStream(workStream, encryptionPassword);
               xmlDoc.Load(workCryptoStream);
               workCryptoStream.Close();
               workCryptoStream.Dispose();
            }
            else
            {
               // Otherwise, just load the stream:
               xmlDoc.Load(workStream);
            }
            // OpenXmlDoc_Stream returns null whenever the root name or version is rejected, even
            // though the XML itself parsed without error.
            if (pVerifyXmlDoc(xmlDoc, requiredRootElementNameList, supportedFileVersionList, removeCommentNodes, errInfo))
            {
               return xmlDoc;
            }
            else return null;
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return null;
         }
         finally
         {
            if (workStream != null)
            {
               workStream.Close();
               workStream.Dispose();
            }
         }
      }

      /// <summary>
      /// Saves the specified XmlDocument instance to a file using the XmlWriterSettings class. 
      /// </summary>
      public static bool SaveXmlDocX(string fileSpec, XmlDocument xmlDoc, ErrorInfo errInfo)
      {
         try
         {
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.Indent = true;
            xmlWriterSettings.IndentChars = "   ";
            // The writer encoding follows the document's declaration, so the encoding written to
            // the file matches what the declaration claims.
            xmlWriterSettings.Encoding = GetXmlDocumentEncoding(xmlDoc, Encoding.UTF8);

            using (XmlWriter xmlWriter = XmlWriter.Create(fileSpec, xmlWriterSettings))
            {
               xmlDoc.PreserveWhitespace = true;
               xmlDoc.Save(xmlWriter);
            }
            return true;
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return false;
         }
      }

      /// <summary>
      /// Saves the specified XmlDocument instance to a file.
      /// </summary>
      public static bool SaveXmlDoc_File(string fileSpec, XmlDocument xmlDoc, bool compress, ErrorInfo errInfo)
      {
         try
         {
            // Create truncates an existing file before writing. SaveXmlDoc_Stream takes ownership
            // of the stream and closes it.
            FileStream xmlDocStream = new FileStream(fileSpec, FileMode.Create, FileAccess.Write);
            return SaveXmlDoc_Stream(xmlDocStream, xmlDoc, compress, errInfo);
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return false;
         }
      }

      /// <summary>
      /// Saves the specified XmlDocument instance to a stream.
      /// </summary>
      public static bool SaveXmlDoc_Stream(Stream xmlDocStream, XmlDocument xmlDoc, bool saveCompressed, ErrorInfo errInfo)
      {
         try
         {             
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.Indent = true;
            xmlWriterSettings.IndentChars = "   ";
            xmlWriterSettings.Encoding = GetXmlDocumentEncoding(xmlDoc, Encoding.UTF8);

            if (saveCompressed)
            {
               // Disposing the GZipStream writes the GZIP trailer and also closes xmlDocStream.
               // The later Close and Dispose in finally are then repeated calls on an already
               // closed stream.
               using (GZipStream gzipStream = new GZipStream(xmlDocStream, CompressionMode.Compress))
               {
                  using (XmlWriter xmlWriter = XmlWriter.Create(gzipStream, xmlWriterSettings))
                  {
                     // PreserveWhitespace is set on the caller's document, and it stays set after
                     // the save returns.
                     xmlDoc.PreserveWhitespace = true;
                     xmlDoc.Save(xmlWriter);
                  }
               }
            }
            else
            {
               using (XmlWriter xmlWriter = XmlWriter.Create(xmlDocStream, xmlWriterSettings))
               {
                  xmlDoc.PreserveWhitespace = true;
                  xmlDoc.Save(xmlWriter);
               }
            }
            return true;
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return false;
         }
         finally
         {
            // The stream is closed on success and on failure alike, so the caller must not reuse
            // it.
            if (xmlDocStream != null)
            {
               xmlDocStream.Close();
               xmlDocStream.Dispose();
            }
         }
      }
      #endregion

      #region Object <-> XML conversions

      /// <summary>
      /// Creates an XML element from an object. Then inserts this XML element
      /// as a sub-element to the specified parent XML element.
      /// </summary>      
      public static XmlElement WriteObjectToXmlElement(object obj, XmlElement xParentElement, string elementName)
      {
         XmlElement xElement = AddChildElement(xParentElement, elementName);
         return WriteObjectToXmlElement(obj, xElement);
      }

      /// <summary>
      /// Creates an XML element from an object, and returns this XML element.
      /// </summary>
      public static XmlElement WriteObjectToXmlElement(object objToWrite, XmlElement xElement)
      {
         // Only public instance fields and properties marked with PersistAttribute are written.
         // Each becomes an attribute or a child element named after the member, so members must
         // not share names.
         MemberInfo[] memberInfos = objToWrite.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public);
         foreach (MemberInfo memberInfo in memberInfos)
         {
            if (memberInfo is PropertyInfo || memberInfo is FieldInfo)
            {
               // Get attribute specifying that this member needs to be persisted.
               PersistAttribute persistAttribute = ReflectionLib.GetMemberAttribute<PersistAttribute>(objToWrite.GetType(), memberInfo.Name);
               if (persistAttribute != null)
               {
                  // Get string representation of member value.
                  string memberValueString = null;
                  Type memberType = ReflectionLib.GetMemberType(memberInfo);
                  if (memberType == typeof(DateTime))
                  {
                     memberValueString = ConvLib.DateTimeToANSIString((DateTime)ReflectionLib.GetMemberValue(objToWrite, memberInfo));
                  }
                  else if (
                     memberType == typeof(double[]) ||
                     memberType == typeof(float[]) ||
                     memberType == typeof(string[])) 
                  {
                     memberValueString = ConvLib.ArrayToString((Array)ReflectionLib.GetMemberValue(objToWrite, memberInfo));
                  }
                  else if (memberType == typeof(PointF))
                  {
                     memberValueString = ConvLib.PointFToString((PointF)ReflectionLib.GetMemberValue(objToWrite, memberInfo));
                  }
                  else if (memberType == typeof(SizeF))
                  {
                     memberValueString = ConvLib.SizeFToString((SizeF)ReflectionLib.GetMemberValue(objToWrite, memberInfo));
                  }
                  else if (memberType == typeof(Color))
                  {
                     memberValueString = ConvLib.ColorToString((Color)ReflectionLib.GetMemberValue(objToWrite, memberInfo));
                  }
                  else
                  {
                     memberValueString = ReflectionLib.GetMemberValueString(objToWrite, memberInfo);
                  }

                  // By default, null or empty values are skipped. WriteEmptyValue forces them to
                  // be written.
                  if (!string.IsNullOrEmpty(memberValueString) || persistAttribute.WriteEmptyValue)
                  {
                     if (persistAttribute.IsXmlAttribute)
                     {
                        // SetAttribute with a null value stores an empty attribute.
                        xElement.SetAttribute(memberInfo.Name, memberValueString);
                     }
                     else
                     {
                        XmlElement xChildElement = AddChildElement(xElement, memberInfo.Name);
                        if (persistAttribute.IsCDataText)
                        {
                           // CDATA text must not contain "]]>".
                           XmlCDataSection xCDataText = xChildElement.OwnerDocument.CreateCDataSection(memberValueString);
                           xChildElement.AppendChild(xCDataText);
                        }
                        else
                        {
                           // According to the following link:
                           //    http://msdn.microsoft.com/en-us/library/system.xml.xmldocument.createtextnode.aspx
                           // An XmlException is thrown when:
                           // - data is nullNothingnullptr (null reference in C#).
                           // - The data string contains unsupported characters.

                           if(string.IsNullOrEmpty(memberValueString)) xChildElement.InnerText = "";
                           else
                           {
                              XmlText xText = xChildElement.OwnerDocument.CreateTextNode(memberValueString);
                              xChildElement.AppendChild(xText);
                           }
                        }
                     }
                  }
               }
            }
         }
         return xElement;
      }

      /// <summary>
      /// Initializes an object's public members from an XML element contained
      /// in a parent element.
      /// Returns the XML element, or null if it is not found.
      /// </summary>      
      public static XmlElement InitObjectFromXmlElement(object objToInit, XmlElement xParentElement, string elementName)
      {
         XmlElement xElement = (XmlElement)xParentElement.SelectSingleNode(String.Format("./{0}", elementName));
         if (xElement != null) return InitObjectFromXmlElement(objToInit, xElement);
         else return null;
      }

      /// <summary>
      /// Initializes an object's public members from an XML element.
      /// Returns the XML element.
      /// </summary>      
      public static XmlElement InitObjectFromXmlElement(object objToInit, XmlElement xElement)
      {
         // This must mirror WriteObjectToXmlElement. Members with no matching attribute or element
         // keep their current values.
         MemberInfo[] memberInfos = objToInit.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public);
         foreach (MemberInfo memberInfo in memberInfos)
         {
            if (memberInfo is PropertyInfo || memberInfo is FieldInfo)
            {
               // Get attribute specifying that this member requires persistation!
               PersistAttribute persistAttribute = ReflectionLib.GetMemberAttribute<PersistAttribute>(objToInit.GetType(), memberInfo.Name);
               if (persistAttribute != null)
               {
                  string strNodeValue = null;
                  if (persistAttribute.IsXmlAttribute)
                  {
                     if (xElement.HasAttribute(memberInfo.Name))
                     {
                        strNodeValue = xElement.GetAttribute(memberInfo.Name);
                     }
                  }
                  else
                  {
                     XmlElement xChildElement = (XmlElement)xElement.SelectSingleNode(String.Format("./{0}", memberInfo.Name));
                     if (xChildElement != null)
                     {
                        // A CDATA section is read only when it is the first child node. Its value
                        // is kept exactly as stored, with no trimming.
                        if (xChildElement.ChildNodes.Count > 0 && xChildElement.ChildNodes[0] is XmlCDataSection)
                        {
                           XmlCDataSection xCDataText = xChildElement.ChildNodes[0] as XmlCDataSection;
                           strNodeValue = xCDataText.Value;
                        }
                        else if (xChildElement.InnerText.Trim().Length > 0)
                        {
                           // NOTE: Don't use xChildElement.InnerText.Trim(), because this will delete
                           // possible comments in the string.
                           strNodeValue = xChildElement.InnerText.TrimEnd();
                        }
                        else
                        {
                           strNodeValue = "";
                        }
                     }
                  }

                  if (strNodeValue != null)
                  {
                     // Depending on the member type, call a property set method to set the
                     // member value directly, or through the associated property.
                     Type memberType = ReflectionLib.GetMemberType(memberInfo);
                     if (memberType == typeof(DateTime))
                     {
                        ReflectionLib.SetMemberValueByObject(objToInit, memberInfo, ConvLib.ANSIStringToDateTime(strNodeValue));
                     }
                     else if (memberType == typeof(double[]))
                     {
                        // The current array is passed to StringToArray as a prototype.
                        Array arrayPrototype = (Array)ReflectionLib.GetMemberValue(objToInit, memberInfo);
                        ReflectionLib.SetMemberValueByObject(objToInit, memberInfo, ConvLib.StringToArray(strNodeValue, typeof(double[]).GetElementType(), arrayPrototype));
                     }
                     else if (memberType == typeof(float[]))
                     {
                        Array arrayPrototype = (Array)ReflectionLib.GetMemberValue(objToInit, memberInfo);
                        ReflectionLib.SetMemberValueByObject(objToInit, memberInfo, ConvLib.StringToArray(strNodeValue, typeof(float[]).GetElementType(), arrayPrototype));
                     }
                     else if (memberType == typeof(string[]))
                     {
                        Array arrayPrototype = (Array)ReflectionLib.GetMemberValue(objToInit, memberInfo);
                        ReflectionLib.SetMemberValueByObject(objToInit, memberInfo, ConvLib.StringToArray(strNodeValue, typeof(string[]).GetElementType(), arrayPrototype));
                     }
                     else if (memberType == typeof(PointF))
                     {
                        // If parsing fails, PointF and SizeF fall back to zero and Color falls
                        // back to Black.
                        ReflectionLib.SetMemberValueByObject(objToInit, memberInfo, ConvLib.StringToPointF(strNodeValue, new PointF(0, 0)));
                     }
                     else if (memberType == typeof(SizeF))
                     {
                        ReflectionLib.SetMemberValueByObject(objToInit, memberInfo, ConvLib.StringToSizeF(strNodeValue, new SizeF(0, 0)));
                     }
                     else if (memberType == typeof(Color))
                     {
                        ReflectionLib.SetMemberValueByObject(objToInit, memberInfo, ConvLib.StringToColor(strNodeValue, Color.Black));
                     }
                     else
                     {
                        ReflectionLib.SetMemberValueByString(objToInit, memberInfo, strNodeValue);
                     }
                  }
               }
            }
         }
         return xElement;
      }

      #endregion

      #region XmlDocument creation/encoding/serialize/deserialize functions

      /// <summary>
      /// Create a new XML document with the specified root element name and encoding.
      /// </summary>
      /// <param name="rootElementName">Root element name.</param>
      /// <param name="encodingName">Document encoding name. Can be null.</param>
      /// <param name="fileVersion">Version number of the XML file. Can be null.</param>
      public static XmlElement CreateXmlDocument(string rootElementName, string encodingName, string fileVersion)
      {
         XmlDocument xmlDoc = new XmlDocument();

         // Document encoding.
         if (!string.IsNullOrEmpty(encodingName))
         {
            // InsertBefore with a null reference node appends. The document is empty at this
            // point, so the declaration ends up first.
            XmlDeclaration xDeclaration = xmlDoc.CreateXmlDeclaration("1.0", encodingName, null);
            xmlDoc.InsertBefore(xDeclaration, xmlDoc.DocumentElement);
         }
         else
         {
            // When no encoding is given, UTF-8 is declared. GetXmlDocumentEncoding later reads
            // this declaration back for saving.
            XmlDeclaration xDeclaration = xmlDoc.CreateXmlDeclaration("1.0", EncodingUTF8, null);
            xmlDoc.InsertBefore(xDeclaration, xmlDoc.DocumentElement);
         }

         XmlElement xRootPrj = xmlDoc.CreateElement(rootElementName);
         xmlDoc.AppendChild(xRootPrj);

         if (!string.IsNullOrEmpty(fileVersion))
         {
            // FileVersion is the attribute that pVerifyXmlDoc checks when files are read.
            xRootPrj.SetAttribute("FileVersion", fileVersion);
         }
         return xRootPrj;
      }

      /// <summary>
      /// Try to fetch the encoding from the xml document definition
      /// </summary>
      /// <param name="xmlDoc"></param>
      /// <param name="defaultEncoding"></param>
      /// <returns></returns>
      public static Encoding GetXmlDocumentEncoding(XmlDocument xmlDoc, Encoding defaultEncoding)
      {
         // The check looks only at the first child. A declaration preceded by another node is
         // ignored, and a document with no children throws here.
         if (xmlDoc.FirstChild.NodeType == XmlNodeType.XmlDeclaration)
         {
            XmlDeclaration xmlDeclaration = (XmlDeclaration)xmlDoc.FirstChild;
            if (string.Compare(xmlDeclaration.Encoding, string.Empty) == 0)
            {
               return defaultEncoding;
            }
            else
            {
               // An encoding name that is not recognized throws ArgumentException, which the
               // calling save methods turn into a false result.
               return Encoding.GetEncoding(xmlDeclaration.Encoding);
            }
         }
         else
         {
            return defaultEncoding;
         }
      }

      #region Save & restore IXmlIO objects to XML file

      /// <summary>
      /// Saves the specified XML object to an Xml file.
      /// </summary>
      public static bool ToXmlFile(IXmlIO objXmlIO, string fileSpec, string rootElementName, string encodingName, string fileVersion, bool saveCompressed, ErrorInfo errInfo)
      {
         try
         {
            XmlElement xmlElement = XmlLib.CreateXmlDocument(rootElementName, encodingName, fileVersion);
            // ToXml writes under the root created above. Compression is the only option for
            // saving, and there is no encryption here.
            objXmlIO.ToXml(xmlElement);
            return SaveXmlDoc_File(fileSpec, xmlElement.OwnerDocument, saveCompressed, errInfo);
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return false;
         }
      }
      
      /// <summary>
      /// Initializes the specified XML object from a Xml file.
      /// </summary>
      public static bool FromXmlFile(IXmlIO objXmlIO, string fileSpec, string requiredRootElementNameList, string supportedFileVersionList, string encryptionPassword, ErrorInfo errInfo)
      {
         // File loads always strip comments, which is what the final argument true requests.
         XmlDocument xDoc = OpenXmlDoc_File(fileSpec, requiredRootElementNameList, supportedFileVersionList, encryptionPassword, true, errInfo);
         if (xDoc != null)
         {
            try
            {
               // Exceptions thrown by the object's FromXml are reported through errInfo, and the
               // method returns false.
               objXmlIO.FromXml(xDoc.DocumentElement);
               return true;
            }
            catch (Exception ex)
            {
               if (errInfo != null) errInfo.AddException(ex);
            }
         }
         return false;
      }

      #endregion

      #region Save & restore IXmlIO objects to XML stream

      /// <summary>
      /// Initializes the specified IXmlIO object from a stream.
      /// </summary>      
      public static bool FromXmlStream(IXmlIO objXmlIO, Stream stream,
         string requiredRootElementNameList, string supportedFileVersionList, string encryptionPassword,
         ErrorInfo errInfo)
      {
         XmlDocument xDoc = OpenXmlDoc_Stream(stream, requiredRootElementNameList, supportedFileVersionList, encryptionPassword, true, errInfo);
         if (xDoc != null)
         {
            try
            {
               objXmlIO.FromXml(xDoc.DocumentElement);
               return true;
            }
            catch (Exception ex)
            {
               if (errInfo != null) errInfo.AddException(ex);
            }
         }
         return false;
      }

      #endregion

      #region Serialize & restore IXmlIO, and IXmlIOCollection objects to/from an XML string

      /// <summary>
      /// Serializes the specified IXmlIO object to an XML string.
      /// </summary>      
      public static string ToXmlString(IXmlIO objXmlIO, string rootElementName, string encodingName, string fileVersion, ErrorInfo errInfo)
      {
         try
         {
            return ToSerializedXmlString(objXmlIO, rootElementName, encodingName, fileVersion);
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            // On failure this returns an empty string, not null.
            return "";
         }
      }

      /// <summary>
      /// Serializes the specified IXmlIOCollection object to an XML string.
      /// </summary>      
      public static string ToXmlCollectionString(IXmlIOCollection objXmlIOCollection, string rootElementName, string childElementName, string encodingName, string fileVersion, ErrorInfo errInfo)
      {
         try
         {
            return ToSerializedXmlCollectionString(objXmlIOCollection, rootElementName, childElementName, encodingName, fileVersion);
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return "";
         }
      }

      /// <summary>
      /// Initializes the specified IXmlIO object from a serialized XML string.
      /// </summary>      
      public static bool FromXmlString(IXmlIO objXmlIO, string serializedXmlString,
         string supportedRootElementNameList, 
         string supportedFileVersionList, ErrorInfo errInfo)
      {            
         try
         {
            // The root and version are verified before the object is filled, so on rejection the
            // object is left unchanged.
            XmlDocument xDoc = pLoadSerializedXmlString(serializedXmlString);
            // Verification passes false for removeCommentNodes, so comments are kept when loading
            // from a string.
            if (!pVerifyXmlDoc(xDoc, supportedRootElementNameList, supportedFileVersionList, false, errInfo)) return false;
            objXmlIO.FromXml(xDoc.DocumentElement);
            return true;
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return false;
         }
      }

      /// <summary>
      /// Initializes the specified IXmlIOCollection object from a serialized XML string.
      /// </summary>      
      public static bool FromXmlCollectionString(IXmlIOCollection objXmlIOCollection, string serializedXmlString,
         string supportedRootElementNameList, string childElementName,
         string supportedFileVersionList, ErrorInfo errInfo)
      {            
         try
         {
            XmlDocument xDoc = pLoadSerializedXmlString(serializedXmlString);
            if (!pVerifyXmlDoc(xDoc, supportedRootElementNameList, supportedFileVersionList, false, errInfo)) return false;
            objXmlIOCollection.FromXml(xDoc.DocumentElement, childElementName);
            return true;
         }
         catch (Exception ex)
         {
            if (errInfo != null) errInfo.AddException(ex);
            return false;
         }
      }

      #endregion

      /// <summary>
      /// Root check runs before the version check, and comments are stripped only after both pass.
      /// Names are split on ';' or '|' and matched exactly and case-sensitively, so
      /// "Project;Template" accepts &lt;Project&gt; or &lt;Template&gt;. A null name list throws on
      /// Split, which reaches the caller's catch.
      /// </summary>
      private static bool pVerifyXmlDoc(XmlDocument xmlDoc, string supportedRootElementNameList, string supportedFileVersionList, bool removeCommentNodes, ErrorInfo errInfo)
      {
         // One of the specified and supported root element names should match:
         string[] rootElementNameList = supportedRootElementNameList.Split(new char[] { ';', '|' });
         if (Array.IndexOf(rootElementNameList, xmlDoc.DocumentElement.Name) < 0)
         {
            if (errInfo != null)
            {
               errInfo.AddError("Root XML element name '{0}' does not match one of the supported XML element names '{1}'",
                  xmlDoc.DocumentElement.Name, supportedRootElementNameList);
            }
            return false;
         }

         // Verify the file version:
         if (!string.IsNullOrEmpty(supportedFileVersionList))
         {
            string thisFileVersion = XmlLib.GetElementAttrValue(xmlDoc.DocumentElement, "FileVersion", "");
            if (thisFileVersion.Length == 0)
            {
               if (errInfo != null)
               {
                  errInfo.AddError("Invalid file: No File version defined.");
               }
               return false;
            }
            else if (thisFileVersion.Length > 0)
            {
               // Versions are compared as exact strings, so "1.0" does not match "1.00".
               string[] fileVersionList = supportedFileVersionList.Split(new char[] { ';', '|' });
               if (Array.IndexOf(fileVersionList, thisFileVersion) < 0)
               {
                  if (errInfo != null)
                  {
                     errInfo.AddError("File version {0} is not supported.", thisFileVersion);
                  }
                  return false;
               }
            }
         }

         // Remove comment nodes:
         if (removeCommentNodes)
         {
            // RemoveCommentNodes walks the whole tree recursively, so this costs time on large
            // documents.
            XmlLib.RemoveCommentNodes(xmlDoc);
         }
         return true;
      }

      #region Serialize & restore IXmlIO objects to XML using memory

      public static string ToSerializedXmlString(IXmlIO objXmlIO, string rootElementName, string encodingName, string fileVersion)
      {
         XmlElement xmlElement = XmlLib.CreateXmlDocument(rootElementName, encodingName, fileVersion);
         objXmlIO.ToXml(xmlElement);
         // OuterXml includes the declaration but no indentation. The declared encoding is only
         // text here, because the result is a .NET string.
         return xmlElement.OwnerDocument.OuterXml;
      }

      public static string ToSerializedXmlCollectionString(IXmlIOCollection objXmlIOCollection, string rootElementName, string childElementName, string encodingName, string fileVersion)
      {
         XmlElement xmlElement = XmlLib.CreateXmlDocument(rootElementName, encodingName, fileVersion);
         objXmlIOCollection.ToXml(xmlElement, childElementName);
         return xmlElement.OwnerDocument.OuterXml;
      }

      public static XmlDocument FromSerializedXmlString(IXmlIO objXmlIO, string serializedXmlString)
      {
         XmlDocument xmlDoc = pLoadSerializedXmlString(serializedXmlString);
         objXmlIO.FromXml(xmlDoc.DocumentElement);
         return xmlDoc;
      }

      public static XmlDocument FromSerializedXmlCollectionString(IXmlIOCollection objXmlIOCollection, string serializedXmlString, string childElementName)
      {
         XmlDocument xmlDoc = pLoadSerializedXmlString(serializedXmlString);
         objXmlIOCollection.FromXml(xmlDoc.DocumentElement, childElementName);
         return xmlDoc;
      }

      /// <summary>
      /// Loads a serialized XML string without resolving external entities.
      /// </summary>
      private static XmlDocument pLoadSerializedXmlString(string serializedXmlString)
      {
         XmlDocument xmlDoc = new XmlDocument();
         xmlDoc.XmlResolver = null;
         // Whitespace is preserved so that text content comes back exactly as it was when
         // serialized.
         xmlDoc.PreserveWhitespace = true;
         xmlDoc.LoadXml(serializedXmlString);
         return xmlDoc;
      }

      #endregion

      #endregion
   }
}

/*
 * Holds a set of format definitions plus descriptive metadata, and moves it between memory, XML
 * files or strings, and a SQL Server table with one row per data authority. Each instance tracks
 * where it came from through DataProviderType and FileSpec, and HasChanges combines that source
 * with an explicit change flag. The static methods come in pairs: client-side ones send
 * "Name=Value|Name=Value" parameter strings through IPjService, and server-side ones run SQL on a
 * connection, creating the table on first use. In the database the whole set is stored as one XML
 * string in the XmlData column, produced by ToXmlString and read back by FromXmlString. A
 * successful file or database save switches the source and clears the change flag.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.XPath;
using System.Security.Principal;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
  /// <summary>
  /// Serialized as its persisted properties followed by a FormatDefs child element that holds one
  /// FormatDef element per item of the collection.
  /// </summary>
  internal class PcfFormatSet : PcfBase, IXmlIO, IXmlIOStorage
  {
    #region Constants

    // XML root element names in supported order: first name = current/preferred, other names = old names
    public const string SupportedRootElementNameList = "FormatSet";
    public const string CurrentRootElementName = "FormatSet";

    // File versions in supported order: first version = current/preferred, other versions = old versions
    public const string SupportedFileVersionList = "1.1";
    public const string CurrentFileVersion = "1.1";

    // DataSet and Table names
    public const string FormatSet_DataSetName = "FormatSetDataSet";
    public const string FormatSetList_DataSetName = "FormatSetListDataSet";
    public const string FormatSet_TableName = "pjFormatSet";

    // Action names
    public const string FormatSetAction_DeleteFromDb = "DeleteFormatSet";

    #endregion

    /// <summary>
    /// Only SetChangeMade sets this flag; a successful SaveToFile or SaveToDb clears it.
    /// </summary>
    private bool m_ChangeMade = false;
    /// <summary>
    /// Starts as NewData, which keeps HasChanges true until an open or save assigns another
    /// provider type.
    /// </summary>
    private PcfDataProviderType m_DataProviderType = PcfDataProviderType.NewData;
    private PcfDataAuthority m_DataAuthority = PcfDataAuthority.None;
    private string m_FileSpec = "";
    private string m_ApplicationInfo = "";
    private string m_ImportInfo = "";
    private string m_DisplayTitle = "";
    /// <summary>
    /// Created eagerly so a new set never exposes a null collection; FromXml fills this same
    /// instance.
    /// </summary>
    private PcfFormatDefCollection m_FormatDefs = new PcfFormatDefCollection();


    /// <summary>
    /// The open methods pass an empty string here, and FromXml then replaces an empty value with
    /// PcfSystem.ApplicationInfo.
    /// </summary>
    public PcfFormatSet(string applicationInfo)
    {
      ApplicationInfo = applicationInfo;
    }


    public void ClearChangeMade()
    {
      m_ChangeMade = false;
    }

    public void SetChangeMade()
    {
      m_ChangeMade = true;
    }

    /// <summary>
    /// True when the flag is set, or when the source is NewData or ImportFromCompAccessDb whatever
    /// the flag says. XmlFile and Database sources count as changed only if flagged: a set just
    /// opened from a file returns false, and true after SetChangeMade.
    /// </summary>
    public bool HasChanges
    {
      get
      {
        if (m_ChangeMade)
          return true;

        if (DataProviderType == PcfDataProviderType.NewData)
          return true;

        if (DataProviderType == PcfDataProviderType.ImportFromCompAccessDb)
          return true;

        return false;
      }
    }

    public PcfDataProviderType DataProviderType
    {
      get
      {
        return m_DataProviderType;
      }
      set
      {
        m_DataProviderType = value;
      }
    }

    /// <summary>
    /// Holds the path of the last successful file open or save; new and database-backed sets keep
    /// it empty.
    /// </summary>
    public string FileSpec
    {
      get
      {
        return m_FileSpec;
      }
      set
      {
        m_FileSpec = value;
      }
    }

    // Set as XML attribute for CrystalReport usage
    [Persist(IsXmlAttribute = true)]
    public PcfDataAuthority DataAuthority
    {
      get
      {
        return m_DataAuthority;
      }
      set
      {
        m_DataAuthority = value;
      }
    }

    [Persist(WriteEmptyValue = true)]
    public string ApplicationInfo
    {
      get
      {
        return m_ApplicationInfo;
      }
      set
      {
        m_ApplicationInfo = value;
      }
    }

    [Persist]
    public string ImportInfo
    {
      get
      {
        return m_ImportInfo;
      }
      set
      {
        m_ImportInfo = value;
      }
    }

    // Needed after moving to PCF 6.2 to convert data to work with PCF 6.3 => WriteEmptyValue = true
    [Persist(WriteEmptyValue=true)]
    public string DisplayTitle
    {
      get
      {
        return m_DisplayTitle;
      }
      set
      {
        m_DisplayTitle = value;
      }
    }

    public PcfFormatDefCollection FormatDefs
    {
      get
      {
        return m_FormatDefs;
      }
      set
      {
        m_FormatDefs = value;
      }
    }

    /// <summary>
    /// Walks the collection in order and skips definitions for other calculation cases. It returns
    /// the first matching definition marked IsDefault at once, and otherwise the first matching
    /// definition seen. It returns null for an empty collection or when nothing matches. Example
    /// for case X with [A(X), B(Y, default), C(X, default)]: A is remembered, B is skipped, C is
    /// returned.
    /// </summary>
    public PcfFormatDef GetDefaultFormatDef(PcfCalculationCase calculationCase)
    {
      PcfFormatDef firstMatchingFormatDef = null;

      foreach (PcfFormatDef formatDef in FormatDefs)
      {
        if (formatDef.CalculationCase != calculationCase)
        {
          continue;
        }

        if (formatDef.IsDefault)
        {
          return formatDef;
        }

        if (firstMatchingFormatDef == null)
        {
          firstMatchingFormatDef = formatDef;
        }
      }

      return firstMatchingFormatDef;
    }


    #region Implements IXmlIO Interface

    // IXmlIO.ToXml()
    public void ToXml(XmlElement xElement)
    {
      // PcfPumpException passes through unchanged and any other exception is wrapped in one, so
      // callers only need to catch a single type.
      try
      {
        // Write object properties
        XmlLib.WriteObjectToXmlElement(this, xElement);

        // Write format-limit collection properties
        PcfFormatDefCollection col = FormatDefs;
        XmlElement listElement = XmlLib.AddChildElement(xElement, "FormatDefs");

        // Write items
        col.ToXml(listElement, "FormatDef");
      }
      catch (PcfPumpException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw new PcfPumpException(e);
      }
    }

    // IXmlIO.FromXml()
    public void FromXml(XmlElement xElement)
    {
      // A null element leaves the object unchanged and reports no error.
      if (xElement == null)
        return;

      try
      {
        // Init object properties
        XmlLib.InitObjectFromXmlElement(this, xElement);

        // Older pcf formats didn't know about this
        if (ApplicationInfo.Length == 0)
        {
          ApplicationInfo = PcfSystem.ApplicationInfo;
        }

        // Init format-limit collection properties
        PcfFormatDefCollection col = FormatDefs;
        XmlElement listElement = XmlLib.GetChildElement(xElement, "FormatDefs");

        // Init items
        col.FromXml(listElement, "FormatDef");
      }
      catch (PcfPumpException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw new PcfPumpException(e);
      }
    }


    #endregion


    #region Implements IXmlIOStorage Interface

    // IXmlIOStorage.ToXmlFile()
    public bool ToXmlFile(string fileSpec, bool saveCompressed, ErrorInfo errInfo)
    {
      // Overwrites the instance's ApplicationInfo with the running application's value before
      // writing. The change remains even if the write fails.
      ApplicationInfo = PcfSystem.ApplicationInfo;
      return XmlLib.ToXmlFile(this, fileSpec,
        CurrentRootElementName, "UTF-16", CurrentFileVersion, saveCompressed, errInfo);
    }

    // IXmlIOStorage.FromXmlFile()
    public bool FromXmlFile(string fileSpec, ErrorInfo errInfo)
    {
      return XmlLib.FromXmlFile(this, fileSpec, SupportedRootElementNameList, SupportedFileVersionList, null, errInfo);
    }

    // IXmlIOStorage.ToXmlString()
    public string ToXmlString(ErrorInfo errInfo)
    {
      // WriteToDataSet uses this string, passing a null errInfo, as the XmlData column value.
      return XmlLib.ToXmlString(this, CurrentRootElementName, "UTF-16", CurrentFileVersion, errInfo);
    }

    // IXmlIOStorage.FromXmlString()
    public bool FromXmlString(string serializedXmlString, ErrorInfo errInfo)
    {
      return XmlLib.FromXmlString(this, serializedXmlString, SupportedRootElementNameList, SupportedFileVersionList, errInfo);
    }


    #endregion


    public static PcfFormatSet CreateNewFormatSet()
    {
      // NewData makes HasChanges true, so a fresh set counts as unsaved until it is saved.
      PcfFormatSet c = new PcfFormatSet(PcfSystem.ApplicationInfo);

      c.DisplayTitle = "New Format-Set (change this text to a meaningful title)";
      c.DataProviderType = PcfDataProviderType.NewData;
      c.FileSpec = "";

      return c;
    }

    // OpenFromFile()
    // errInfo.AddError/.AddException is supposed to be called in calling function, not here
    public static PcfFormatSet OpenFromFile(string fileSpec, ErrorInfo errInfo)
    {
      // Provider type and file spec are assigned only after a successful parse. On failure the
      // method returns null and leaves errInfo as FromXmlFile filled it.
      PcfFormatSet c = new PcfFormatSet("");

      if (c.FromXmlFile(fileSpec, errInfo))
      {
        c.DataProviderType = PcfDataProviderType.XmlFile;
        c.FileSpec = fileSpec;

        return c;
      }

      return null;
    }

    /// <summary>
    /// Fetches the set for the given authority through the service and requires exactly one row,
    /// via InitFromDataSet. Any failure, including exceptions, returns null; errInfo may be null.
    /// </summary>
    public static PcfFormatSet OpenFromDb(IPjService pjService, PcfDataAuthority dataAuthority, ErrorInfo errInfo)
    {
      try
      {
        DataSet dataSet = PcfFormatSet.GetDataSetClientSide(pjService, dataAuthority);
        if (dataSet != null)
        {
          PcfFormatSet c = new PcfFormatSet("");
          if (!PcfFormatSet.InitFromDataSet(dataSet, c, errInfo))
          {
            return null;
          }

          c.DataProviderType = PcfDataProviderType.Database;
          c.FileSpec = "";

          return c;
        }

        else
        {
          if (errInfo != null)
            errInfo.AddError("Calling PcfFormatSet.GetDataSetClientSide() failed");

          return null;
        }
      }
      catch (Exception e)
      {
        if (errInfo != null)
          errInfo.AddException(e);

        return null;
      }
    }


    /// <summary>
    /// Switches the source to the target file before writing and restores both the previous
    /// provider type and file spec if the write fails, so a failed save leaves the set pointing at
    /// its earlier source. The change flag is cleared only on success.
    /// </summary>
    public static bool SaveToFile(string fileSpec, PcfFormatSet formatSet, bool saveCompressed, ErrorInfo errInfo)
    {
      PcfDataProviderType previousDataProviderType = formatSet.DataProviderType;
      string previousFileSpec = formatSet.FileSpec;

      formatSet.DataProviderType = PcfDataProviderType.XmlFile;
      formatSet.FileSpec = fileSpec;

      if (formatSet.ToXmlFile(fileSpec, saveCompressed, errInfo))
      {
        formatSet.ClearChangeMade();
        return true;
      }

      formatSet.DataProviderType = previousDataProviderType;
      formatSet.FileSpec = previousFileSpec;

      return false;
    }

    public static bool SaveToDb(IPjService pjService, PcfFormatSet formatSet, bool createNewRecord, ref string errMsg)
    {
      try
      {
        // Re-fetches the current rows for this authority so WriteToDataSet can either add a row or
        // update the single existing one.
        DataSet formatSetDataSet = PcfFormatSet.GetDataSetClientSide(pjService, formatSet.DataAuthority);
        PcfFormatSet.WriteToDataSet(formatSetDataSet, formatSet, createNewRecord);

        if (pjService.SaveDataSet(formatSetDataSet))
        {
          formatSet.DataProviderType = PcfDataProviderType.Database;
          formatSet.FileSpec = "";

          formatSet.ClearChangeMade();
          return true;
        }
        else
        {
          errMsg = "pjService.SaveDataSet(formatSetDataSet) failed";
          return false;
        }
      }
      catch (Exception e)
      {
        // Any exception, including the PcfSystemException that WriteToDataSet throws for a None
        // authority or a wrong row count, is reported through errMsg.
        errMsg = e.Message;
        return false;
      }
    }



    #region GetDataSet Server Side Request

    public static DataSet GetDataSetClientSide(IPjService pjService, PcfDataAuthority dataAuthority)
    {
      StringBuilder sbParams = new StringBuilder(80);
      // For example, authority X produces "DataSetName=FormatSetDataSet|DataAuthority=X"; the enum
      // is formatted by its name.
      sbParams.AppendFormat("{0}={1}|", "DataSetName", FormatSet_DataSetName);
      sbParams.AppendFormat("{0}={1}", "DataAuthority", dataAuthority);
      return pjService.GetDataSet(sbParams.ToString());
    }

    public static DataSet GetDataSetServerSide(SqlConnection con, string parameterList, IErrorLog errorLog)
    {
      // Creates the table when it is missing and returns null if creation reports an error
      // message.
      if (!AdoLib.TableExists(con, FormatSet_TableName))
      {
        string errMsg = PcfFormatSet.CreateFormatSetTable(con, errorLog);
        if (errMsg.Length > 0)
        {
          return null;
        }
      }

      // A missing DataAuthority parameter falls back to None. Because DataAuthority is the table's
      // primary key, the SELECT returns at most one row.
      PcfDataAuthority dataAuthority = ListLib.GetValPEnum(parameterList, "DataAuthority", PcfDataAuthority.None);
      SqlQueryBuilder qb = new SqlQueryBuilder();
      qb.Add("DataAuthority", dataAuthority.ToString());// Legacy use .ToString(), enum to database needs special handling
      string sql = qb.CmdSELECT(FormatSet_TableName);
      DataSet ds = AdoLib.GetDataSet(con, sql, FormatSet_TableName, FormatSet_DataSetName, ';', errorLog);
      return ds;
    }


    /// <summary>
    /// Rejects a null DataSet, a missing table, and any row count other than one; zero rows means
    /// no set is stored for that authority. A null XmlData is read as an empty string.
    /// </summary>
    public static bool InitFromDataSet(DataSet formatSetDataSet, PcfFormatSet formatSet, ErrorInfo errInfo)
    {
      if (formatSetDataSet == null)
      {
        if (errInfo != null)
          errInfo.AddError("formatSetDataSet == null");
        return false;
      }

      if (!formatSetDataSet.Tables.Contains(PcfFormatSet.FormatSet_TableName))
      {
        if (errInfo != null)
          errInfo.AddError("Cannot find table {0}", PcfFormatSet.FormatSet_TableName);
        return false;
      }

      DataTable formatSetDataTable = formatSetDataSet.Tables[PcfFormatSet.FormatSet_TableName];
      if (formatSetDataTable.Rows.Count != 1)
      {
        if (errInfo != null)
          errInfo.AddError("{0}.Rows.Count != 1", formatSetDataTable.TableName);
        return false;
      }

      return formatSet.FromXmlString(AdoLib.FieldVal(formatSetDataTable.Rows[0], "XmlData", ""), errInfo);
    }




    #endregion


    #region UpdateDataSet Server Side Request

    public static void WriteToDataSet(DataSet formatSetDataSet, PcfFormatSet formatSet, bool createNewRecord)
    {
      // Unlike InitFromDataSet, this method signals bad input by throwing PcfSystemException
      // rather than returning false.
      if (formatSetDataSet == null)
      {
        throw new PcfSystemException(ReflectionLib.GetMethodFullName(1, "formatSetDataSet == null"));
      }

      // None is refused because DataAuthority is the key column of the stored row.
      if (formatSet.DataAuthority == PcfDataAuthority.None)
      {
        throw new PcfSystemException(ReflectionLib.GetMethodFullName(1, "formatSet.DataAuthority = {0}", PcfDataAuthority.None));
      }

      if (!formatSetDataSet.Tables.Contains(PcfFormatSet.FormatSet_TableName))
      {
        throw new PcfSystemException(ReflectionLib.GetMethodFullName(1, "Cannot find table {0}", PcfFormatSet.FormatSet_TableName));
      }

      DataTable formatSetDataTable = formatSetDataSet.Tables[PcfFormatSet.FormatSet_TableName];
      DataRow formatSetDataRow = null;

      // When creating a record, a new row is appended; otherwise the single existing row is
      // overwritten.
      if (createNewRecord)
      {
        formatSetDataRow = formatSetDataTable.NewRow();
        formatSetDataTable.Rows.Add(formatSetDataRow);
      }
      else
      {
        if (formatSetDataTable.Rows.Count != 1)
        {
          throw new PcfSystemException(ReflectionLib.GetMethodFullName(1, "{0}.Rows.Count != 1", formatSetDataTable.TableName));
        }

        formatSetDataRow = formatSetDataTable.Rows[0];
      }

      // Stored as the enum name, which matches the name-based filters built by
      // GetDataSetServerSide and the server-side DeleteFromDb.
      formatSetDataRow["DataAuthority"] = formatSet.DataAuthority.ToString();
      // A null errInfo means serialization errors are not recorded at this point.
      formatSetDataRow["XmlData"] = formatSet.ToXmlString(null);
    }

    #endregion


    #region DeleteFormatSetFromDb

    /// <summary>
    /// Returns whatever string the service's ExecAction reports for the delete action.
    /// </summary>
    public static string DeleteFromDb(IPjService pjService, PcfDataAuthority dataAuthority)
    {
      StringBuilder sb = new StringBuilder(80);
      sb.AppendFormat("{0}={1}|", "ActionName", PcfFormatSet.FormatSetAction_DeleteFromDb);
      sb.AppendFormat("{0}={1}", "DataAuthority", dataAuthority);
      return pjService.ExecAction(sb.ToString());
    }


    /// <summary>
    /// Deletes the rows whose DataAuthority matches, inside a transaction that is committed when
    /// the SQL error message is empty and rolled back otherwise. The message is returned as UTF-8
    /// bytes, so success yields an empty array.
    /// </summary>
    public static byte[] DeleteFromDb(SqlConnection con, string parameterList, IErrorLog errorLog)
    {
      PcfDataAuthority dataAuthority = ListLib.GetValPEnum(parameterList, "DataAuthority", PcfDataAuthority.None);

      SqlQueryBuilder qb = new SqlQueryBuilder();
      qb.Add("DataAuthority", dataAuthority.ToString());// Legacy use .ToString(), enum to database needs special handling

      string sql = qb.CmdDELETE(PcfFormatSet.FormatSet_TableName);
      SqlTransaction trans = con.BeginTransaction();
      string errMsg = AdoLib.ExecSQLCommand_Transaction(con, trans, sql, errorLog);
      if (errMsg.Length == 0)
      {
        trans.Commit();
      }
      else
      {
        trans.Rollback();
      }

      // The transaction is disposed only after the commit or rollback has completed.
      trans.Dispose();
      trans = null;

      return Encoding.UTF8.GetBytes(errMsg);
    }

    #endregion


    #region FormatSetList DataSets which contains temporary columns

    public static DataSet GetFormatSetListDataSetClientSide(IPjService pjService)
    {
      StringBuilder sbParams = new StringBuilder(80);
      sbParams.AppendFormat("{0}={1}", "DataSetName", FormatSetList_DataSetName);
      return pjService.GetDataSet(sbParams.ToString());
    }

    /// <summary>
    /// Returns one row per stored set with its DataAuthority and a DisplayTitle pulled out of the
    /// XML by SQL Server's xml value() method, cut to nvarchar(250). The path depends on the root
    /// element being named FormatSet, as CurrentRootElementName is.
    /// </summary>
    public static DataSet GetFormatSetListDataSetServerSide(SqlConnection con, IErrorLog errorLog)
    {
      if (!AdoLib.TableExists(con, FormatSet_TableName))
      {
        string errMsg = PcfFormatSet.CreateFormatSetTable(con, errorLog);
        if (errMsg.Length > 0)
        {
          return null;
        }
      }

      StringBuilder sb = new StringBuilder(80);
      sb.AppendFormat("SELECT {0},", "DataAuthority");
      sb.AppendFormat(" XmlData.value('(/FormatSet/DisplayTitle)[1]', 'nvarchar(250) ') as DisplayTitle");
      sb.AppendFormat(" FROM [{0}]", PcfFormatSet.FormatSet_TableName);
      DataSet ds = AdoLib.GetDataSet(con, sb.ToString(), PcfFormatSet.FormatSet_TableName,
        PcfFormatSet.FormatSetList_DataSetName, ';', errorLog);
      return ds;
    }

    #endregion


    #region Database Table Definition

    /// <summary>
    /// Create PCF Format Set Data Table
    /// </summary>
    public static string CreateFormatSetTable(SqlConnection con, IErrorLog errorLog)
    {
      // Two columns: DataAuthority varchar(40) as the clustered primary key, giving one row per
      // authority, and XmlData of SQL type xml. The method returns AdoLib's error message, and
      // callers treat a non-empty message as failure.
      StringBuilder sb = new StringBuilder(80);
      sb.AppendFormat("CREATE TABLE [dbo].[{0}]( ", PcfFormatSet.FormatSet_TableName);
      sb.AppendFormat("  [{0}] [varchar](40) NOT NULL,", "DataAuthority");
      sb.AppendFormat("  [{0}] [xml] NOT NULL, ", "XmlData");
      sb.AppendFormat("  CONSTRAINT [PK_{0}] PRIMARY KEY CLUSTERED  ", PcfFormatSet.FormatSet_TableName);
      sb.AppendFormat("  ( ");
      sb.AppendFormat("     [{0}] ASC", "DataAuthority");
      sb.AppendFormat("  )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] ");
      sb.AppendFormat(") ON [PRIMARY] ");

      return AdoLib.ExecSQLCommand(con, sb.ToString(), errorLog);
    }

    #endregion
  }
}

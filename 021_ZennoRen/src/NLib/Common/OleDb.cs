using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;
using System.Text;

namespace ZennoRen.NLib.Common
{
  internal static class OleDb
  { // ====== OleDb ========================

    /// <summary>
    /// Tries Jet first, then ACE. Returns "" when neither provider file exists, and callers treat
    /// the empty string as "no connection". is32BitDriver is written only when a provider is found.
    /// </summary>
    public static string GetOleDbConnectionString(string fileSpecDb, ref bool is32BitDriver, ErrorInfo errInfo)
    {
      // Check if Microsoft.Jet.OLEDB.4.0 exists
      string InprocServerFileSpec = OfficeLib.GetInprocServerFileSpec("Microsoft.Jet.OLEDB.4.0");
      if (File.Exists(InprocServerFileSpec))
      {
        // On a 64-bit OS, a provider registered under the WOW64 folder is a 32-bit in-process
        // server. On a 32-bit OS every provider is 32-bit.
        is32BitDriver = GenLib.Is64BitOS() ? InprocServerFileSpec.ToUpper().Contains("WOW64") : true;
        return string.Format("Provider={0}; Data Source={1}", "Microsoft.Jet.OLEDB.4.0", fileSpecDb);
      }

      // Not old version so check if new version is installed instead
      InprocServerFileSpec = OfficeLib.GetInprocServerFileSpec("Microsoft.ACE.OLEDB.12.0");
      if (File.Exists(InprocServerFileSpec))
      {
        is32BitDriver = GenLib.Is64BitOS() ? InprocServerFileSpec.ToUpper().Contains("WOW64") : true;
        return string.Format("Provider={0}; Data Source={1}", "Microsoft.ACE.OLEDB.12.0", fileSpecDb);
      }

      // Error: No drivers found
      if (errInfo != null)
      {
        StringBuilder sbMsg = new StringBuilder(80);
        sbMsg.AppendFormat("Cannot find a supported OLEDB Driver.<NL>");
        sbMsg.AppendFormat("<NL>");
        sbMsg.AppendFormat("One of the following OLEDB Drivers must be installed<NL>");
        sbMsg.AppendFormat("on your computer to use MS Access databases:<NL>");
        sbMsg.AppendFormat("<NL>");
        sbMsg.AppendFormat("- '{0}' or<NL>", "Microsoft.Jet.OLEDB.4.0");
        sbMsg.AppendFormat("- '{0}'<NL>", "Microsoft.ACE.OLEDB.12.0");
        sbMsg.AppendFormat("<NL>");
        sbMsg.AppendFormat("Please ask you system administrator for further assistance.");
        errInfo.AddError(GenLib.ReplaceControlStrings(sbMsg), null);
      }

      return "";
    }


    /// <summary>
    /// Open new OleDbConnection
    /// </summary>
    /// <param name="errInfo">ErrorInfo, if not null errors will be added to errInfo if not null </param>
    /// <returns> Returns new OleDbConnection or null skin case of error </returns>
    public static OleDbConnection GetOleDbConnection(string connectionString, ErrorInfo errInfo)
    {
      string errMsg = "Unknown error";
      OleDbConnection con = new OleDbConnection(connectionString);

      try
      {
        con.Open();
        // State is a flags enum, so the Open bit is tested rather than compared for equality.
        if ((con.State & ConnectionState.Open) != 0)  // Is connection open
          return con;
      }
      catch (Exception e)
      {
        errMsg = e.Message;
      }

      if (errInfo != null)  // No connection? Then add error message to ErrorInfo
      {
        StringBuilder sbMsg = new StringBuilder(80);
        sbMsg.AppendFormat("Connecting to MS Access database with ConnectionString<NL>");
        sbMsg.AppendFormat("   '{0}'<NL>", connectionString);
        sbMsg.AppendFormat("caused the following problem:<NL>");
        sbMsg.AppendFormat("<NL>");
        sbMsg.AppendFormat("{0}<NL>", errMsg);
        sbMsg.AppendFormat("<NL>");
        sbMsg.AppendFormat("Make sure you have chosen an MS Access database file and<NL>");
        sbMsg.AppendFormat("the required OLEDB drivers for MS Access ar installed.<NL>");
        sbMsg.AppendFormat("<NL>");
        sbMsg.AppendFormat("If you are sure you have chosen a valid MS Access database file<NL>");
        sbMsg.AppendFormat("please ask you system administrator for assistance resgarding<NL>");
        sbMsg.AppendFormat("the required OLEDB drivers for MS Access.<NL>");
        errInfo.AddError(GenLib.ReplaceControlStrings(sbMsg), null);
      }

      return null;
    }


    /// <summary>
    /// Opens OleDbConnection and read all specified commands into a dataset
    /// </summary>
    /// <param name="fileSpecDb">MS Access  Database file specification</param>
    /// <param name="sqlCmdText">SQL command string that specifies the data to be read</param>
    /// <param name="tableNameList">名前テーブル表名。テーブル名はスペースを含まないこと</param>
    /// <param name="listSeparator">Separator character used in TableNameList / SqlCmdNameList</param>
    /// <returns>読み込まれたデータ。 失敗の場合は、nullが返されます</returns>
    public static DataSet GetDataSet_ByFile(string fileSpecDb, string sqlCmdText, string tableNameList, char listSeparator, ErrorInfo errInfo = null)
    {
      bool is32BitDriver = true;
      string connectionStringDb = GetOleDbConnectionString(fileSpecDb, ref is32BitDriver, errInfo);
      if (connectionStringDb.Length == 0)  // No Connection
        return null;

      // IntPtr.Size is 8 only in a 64-bit process. Such a process cannot load a 32-bit in-process
      // provider, so the query goes to the helper process over a named pipe instead.
      if (IntPtr.Size == 8  && is32BitDriver)  // We are a 64 bit application using a 32 bit OLE DB provider 
      {
        DataSet ds64Bit = GetDataSet_ByNamedPipe(connectionStringDb, sqlCmdText, tableNameList, listSeparator, errInfo);
        return ds64Bit;
      }

      OleDbConnection con = GetOleDbConnection(connectionStringDb, errInfo);
      if (con == null)  // No Connection
        return null;

      DataSet ds = GetDataSet(con, sqlCmdText, tableNameList, listSeparator, errInfo);
      if (con != null)
        con.Close();
      return ds;
    }


    /// <summary>
    /// Read specific <paramref name="sqlCmdText"/> data from specified <paramref name="con"/> into a <see cref="DataSet"/> that ist automatically filled by a <see cref="OleDbDataAdapter"/>.
    /// </summary>
    /// <param name="con">Open database OleDbConnection or null if not open</param>
    /// <param name="sqlCmdText">SQL command string that specifies the data to be read</param>
    /// <param name="listSeparator">Separator character used in TableNameList / SqlCmdNameList</param>
    /// <returns></returns>
    public static DataSet GetDataSet(OleDbConnection con, string sqlCmdText, string tableNameList, char listSeparator, ErrorInfo errInfo)
    {
      if (con == null)
      {
        if (errInfo != null)
          errInfo.AddError("con == null", null);
        return null;
      }

      // Table names and commands are split with the same separator and paired by index. With fewer
      // commands than names, cmdText[i] throws, the catch below records it and the method returns
      // null.
      string[] tableNames = tableNameList.Split(listSeparator);
      string[] cmdText = sqlCmdText.Split(listSeparator);
      try
      {
        DataSet ds = new DataSet("DataSet");
        OleDbDataAdapter oleDA = new OleDbDataAdapter();

        for (int i = 0; i < tableNames.Length; i++)
        {
          oleDA.SelectCommand = new OleDbCommand(cmdText[i], con);
          oleDA.Fill(ds, tableNames[i]);   // Creates dataTable
        }
        // Runs after all fills, so the Tables[i] positions line up with the order in which tables
        // were filled.
        for (int i = 0; i < tableNames.Length; i++)
        {
          ds.Tables[i].ExtendedProperties.Add("SQLCommand", cmdText[i]);  // Append extended property SQLCommand
          ds.Tables[i].TableName = tableNames[i];
        }

        return ds;
      }
      catch (Exception e)
      {
        if (errInfo != null)
          errInfo.AddException(e);
      }
      return null;
    }


    /// <summary>
    /// Use this method to read OLE DB database data from a remote MSAccess32Server.exe process that can run on a 32 bit System
    /// in a 32 bit or 64 bit mode.
    /// In the later case it provides access to databases that need 32 bit OLEDB drivers from a 64 bit application.
    /// </summary>
    /// <param name="connectionString"> OLEDB connection String, e.g. "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=C:\Database.mdb" </param>
    /// <param name="sqlCmdText">SQL command string that specifies the data to be read</param>
    /// <param name="tableNameList">名前テーブル表名。テーブル名はスペースを含まないこと</param>
    /// <param name="listSeparator">Separator character used in TableNameList / SqlCmdNameList</param>
    /// <param name="errInfo">ErrorInfo, if not null errors will be added to errInfo if not null </param>
    /// <returns></returns>
    public static DataSet GetDataSet_ByNamedPipe(string connectionString, string sqlCmdText, string tableNameList, char listSeparator, ErrorInfo errInfo)
    {
      string exePath = GenLib.ExePath("MSAccess32Server.exe");
      if (!File.Exists(exePath))
      {
        if (errInfo != null)
          errInfo.AddError("Cannot find executable file {0}", exePath);
        return null;
      }

      ProcessStartInfo pomPipeInfo = new ProcessStartInfo();
      pomPipeInfo.FileName = exePath;
      // The pipe name is passed as one quoted argument. It must match the name the client connects
      // to below.
      pomPipeInfo.Arguments = string.Format("\"PipeName={0}\"", "DataSetServer");
      pomPipeInfo.UseShellExecute = false;
      pomPipeInfo.CreateNoWindow = true;

      Process pomPipeProcess = null;
      // In milliseconds. It is used for Connect and divided by 1000 for the timeout message.
      int timeout = 20000;   // 20 Seconds Timeout for waiting till server pipe process can be accessed

      try
      {
        pomPipeProcess = Process.Start(pomPipeInfo);
        // This catches only a server that ended straight after Start. Exit code -1 is the server's
        // signal that the PipeName argument was missing.
        if (pomPipeProcess.HasExited)  // If process has exited that means that it could not be started
        {
          if (errInfo != null)
          {
            if (pomPipeProcess.ExitCode == -1)  // No argumen
              errInfo.AddError("Missing argument PipeName=xxxxxx.", null);
            else
              errInfo.AddError("Server Process could not be started.", null);
          }
          return null;
        }

        NamedPipeClientStream oleDbPipeClient = new NamedPipeClientStream(".", "DataSetServer", PipeDirection.InOut, 
         PipeOptions.None, TokenImpersonationLevel.Impersonation);
        oleDbPipeClient.Connect(timeout);  // Connect with timeout; server uses PipeDirection.InOut to be able to receive a return message in case of error
        StreamDataPackage dataPackage = new StreamDataPackage(oleDbPipeClient);

        // The server writes a first string once it is listening. Reading it blocks until the pipe
        // is usable.
        dataPackage.ReadString();              // Get "Waiting" back so that we know that pipe has been established

        dataPackage.WriteString(connectionString, true);  // Send connectionString
        // Each WaitForPipeDrain blocks until the server has read what was written. This keeps the
        // three strings in this order: connection string, commands, table names.
        oleDbPipeClient.WaitForPipeDrain();
        dataPackage.WriteString(sqlCmdText, true);        // Send sqlCmdText
        oleDbPipeClient.WaitForPipeDrain();
        dataPackage.WriteString(tableNameList, true);     // Send tableNameList
        oleDbPipeClient.WaitForPipeDrain();

        string state = "";
        DataSet dataSet = null;
        // Unknown state strings are skipped and the next one is read. If the pipe disconnects
        // before "OK" or "ERROR", the loop ends and null is returned.
        while (oleDbPipeClient.IsConnected)
        {
          state = dataPackage.ReadString();
          if (state == "OK")
          {
            byte[] dataSetBytes = dataPackage.ReadDataBytes();
            dataSet = AdoLib.DeserializeCompressedDataSetBytes(dataSetBytes, errInfo);
            break;
          }
          else if (state == "ERROR")
          {
            string errText = dataPackage.ReadString();
            if (errInfo != null)
              errInfo.AddError(errText, null);
            break;
          }
        }
        oleDbPipeClient.Close();

        return dataSet;
      }
      catch (System.TimeoutException te)
      {
        if (errInfo != null)
          errInfo.AddException(te, "Timeout: Could not connect to pipe server process within {0} seconds.", timeout / 1000);
        return null;
      }
      catch (Exception e)
      {
        if (errInfo != null)
          errInfo.AddException(e);
        return null;
      }
      finally
      {
        // Runs on every exit path, so the helper process never outlives the request.
        if (pomPipeProcess != null && !pomPipeProcess.HasExited)
          pomPipeProcess.Kill();
      }
    }


    /// <summary>
    /// Check if specified table exits in database
    /// </summary>
    /// <param name="con">Open database OleDbConnection</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public static bool TableExists(OleDbConnection con, string tableName)
    {
      if (con == null)
        throw new AdoLibException("Parameter con == null");

      OleDbCommand cmd = con.CreateCommand();              // Create cmd object
      cmd.CommandType = CommandType.Text;                  // Command type is Text
      // The schema restriction matches tableName against the table names. Any non-zero count
      // returns true.
      DataTable dt = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, tableName, "TABLE" });
      int nTable = dt.Rows.Count;                          // Number of tables with that name, this is 0 or 1
      if (nTable == 0)
        return false;
      else
        return true;
    }


    /// <summary>
    /// Retrieve a list of all tables in the database. List is empty in case of error
    /// </summary>
    /// <param name="con">Open database OleDbConnection</param>
    /// <param name="errInfo">ErrorInfo, if not null errors will be added to errInfo if not null </param>
    /// <returns>Returns a list of all tables names in the database. The list is empty in case of error</returns>
    public static List<string> GetTableNameList(OleDbConnection con, ErrorInfo errInfo)
    {
      // Returns null here, not an empty list, when there is no connection.
      if (con == null)
      {
        if (errInfo != null)
          errInfo.AddError("con == null", null);
        return null;
      }

      List<string> tableNameList = new List<string>();
      // The restriction array follows the OLE DB order catalog, schema, table name, table type.
      // Only the type is restricted, to "TABLE".
      DataTable dt = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
      for (int i = 0; i < dt.Rows.Count; i++)
        tableNameList.Add(dt.Rows[i]["TABLE_NAME"].ToString());

      return tableNameList;
    }

  } // ====== OleDb ========================

}

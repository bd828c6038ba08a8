using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// ADO.NET helpers: typed field access, SQL Server data sets and commands, SQL literals, error
    /// data sets and compressed data set serialisation.
    /// </summary>
    internal static class AdoLib
    {
        public const string ErrDataSetName = "ErrDataSet";
        public const string ErrTableName = "Error";
        public const string ErrColumnName = "ErrorMessage";

        #region Field values

        /// <summary>
        /// The row's value of fieldName converted to T; defaultValue when the column is missing,
        /// the value is DBNull or it cannot be converted.
        /// </summary>
        public static T FieldVal<T>(DataRow row, string fieldName, T defaultValue)
        {
            if (row == null || row.Table == null || !row.Table.Columns.Contains(fieldName)) return defaultValue;
            object val = row[fieldName];
            if (val == null || val == DBNull.Value) return defaultValue;
            if (val is T) return (T)val;
            try
            {
                if (typeof(T).IsEnum) return GenLib.ConvertFromString(val.ToString(), defaultValue);
                if (typeof(T) == typeof(string)) return (T)(object)Convert.ToString(val, System.Globalization.CultureInfo.InvariantCulture);
                return (T)Convert.ChangeType(val, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        #endregion
        #region SQL text

        /// <summary>
        /// A SQL string literal: 'text' with inner quotes doubled.
        /// </summary>
        public static string MkSqlTxt(string text)
        {
            return "'" + (text ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// A SQL date/time literal in the ANSI form 'yyyy-MM-dd HH:mm:ss'.
        /// </summary>
        public static string MkSqlDateTimeANSI(DateTime value)
        {
            return "'" + value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'";
        }

        #endregion
        #region SQL Server

        static void pLog(IErrorLog errorLog, string method, string text)
        {
            if (errorLog != null) errorLog.WriteFile(method, text);
        }

        /// <summary>
        /// Fills a data set named dataSetName from sql. The sql may hold several statements
        /// separated by sqlSeparator; the tables are named tableName, tableName1, ... (the names
        /// in tableNames split by the separator, where given). Null on error.
        /// </summary>
        public static DataSet GetDataSet(SqlConnection con, string sql, string tableNames, string dataSetName, char sqlSeparator, IErrorLog errorLog)
        {
            try
            {
                DataSet ds = new DataSet(dataSetName);
                string[] names = (tableNames ?? "").Split(sqlSeparator);
                using (SqlDataAdapter da = new SqlDataAdapter(sql, con))
                {
                    da.TableMappings.Add("Table", names[0]);
                    for (int i = 1; i < names.Length; i++)
                        da.TableMappings.Add("Table" + i, names[i]);
                    da.Fill(ds);
                }
                return ds;
            }
            catch (Exception ex)
            {
                pLog(errorLog, "AdoLib.GetDataSet", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs a non-query command; returns "" on success, else the error text.
        /// </summary>
        public static string ExecSQLCommand(SqlConnection con, string sql, IErrorLog errorLog)
        {
            return ExecSQLCommand_Transaction(con, null, sql, errorLog);
        }

        /// <summary>
        /// Runs a non-query command within transaction (may be null); returns "" on success, else
        /// the error text. Commit or rollback is left to the caller.
        /// </summary>
        public static string ExecSQLCommand_Transaction(SqlConnection con, SqlTransaction transaction, string sql, IErrorLog errorLog)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand(sql, con, transaction))
                {
                    cmd.ExecuteNonQuery();
                }
                return "";
            }
            catch (Exception ex)
            {
                pLog(errorLog, "AdoLib.ExecSQLCommand", ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// True when the database holds a table of that name.
        /// </summary>
        public static bool TableExists(SqlConnection con, string tableName)
        {
            using (SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @name", con))
            {
                cmd.Parameters.AddWithValue("@name", tableName);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Writes the changes of every table of dataSet back to the table of the same name
        /// (commands built by SqlCommandBuilder). False on error.
        /// </summary>
        public static bool SaveGeneralDataSet(SqlConnection con, DataSet dataSet, IErrorLog errorLog)
        {
            try
            {
                foreach (DataTable table in dataSet.Tables)
                {
                    using (SqlDataAdapter da = new SqlDataAdapter(string.Format("SELECT * FROM [{0}] WHERE 1=0", table.TableName.Replace("]", "]]")), con))
                    using (SqlCommandBuilder cb = new SqlCommandBuilder(da))
                    {
                        da.Update(table);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                pLog(errorLog, "AdoLib.SaveGeneralDataSet", ex.Message);
                return false;
            }
        }

        #endregion
        #region Error data sets

        /// <summary>
        /// A data set that carries only an error message (table "Error", column "ErrorMessage").
        /// </summary>
        public static DataSet MkErrDataSet(string errorMessage)
        {
            DataSet ds = new DataSet(ErrDataSetName);
            DataTable dt = ds.Tables.Add(ErrTableName);
            dt.Columns.Add(ErrColumnName, typeof(string));
            dt.Rows.Add(errorMessage);
            return ds;
        }

        /// <summary>
        /// True for a data set made by MkErrDataSet; its messages go to errInfo.
        /// </summary>
        public static bool IsErrDataSet(DataSet dataSet, ErrorInfo errInfo)
        {
            if (dataSet == null || dataSet.DataSetName != ErrDataSetName || !dataSet.Tables.Contains(ErrTableName)) return false;
            if (errInfo != null)
                foreach (DataRow row in dataSet.Tables[ErrTableName].Rows)
                    errInfo.AddError("{0}", FieldVal(row, ErrColumnName, ""));
            return true;
        }

        #endregion
        #region Serialisation

        /// <summary>
        /// The data set (schema and data, binary remoting format) GZIP-compressed.
        /// </summary>
        public static byte[] SerializeDataSetCompressed(DataSet dataSet, ErrorInfo errInfo)
        {
            try
            {
                dataSet.RemotingFormat = SerializationFormat.Binary;
                using (MemoryStream ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(ms, dataSet);
                    return GenLib.CompressByteArray(ms.ToArray(), errInfo);
                }
            }
            catch (Exception ex)
            {
                if (errInfo != null) errInfo.AddException(ex);
                return null;
            }
        }

        public static DataSet DeserializeCompressedDataSetBytes(byte[] data, ErrorInfo errInfo)
        {
            try
            {
                byte[] raw = GenLib.DecompressByteArray(data, errInfo);
                if (raw == null) return null;
                using (MemoryStream ms = new MemoryStream(raw))
                    return (DataSet)new BinaryFormatter().Deserialize(ms);
            }
            catch (Exception ex)
            {
                if (errInfo != null) errInfo.AddException(ex);
                return null;
            }
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Data.Common;

namespace ZennoRen.NLib.Common
{
   // Building WHERE clauses and UPDATE clauses for SQL command objects

	internal class SqlQueryBuilder
	{
		/// <summary>
		/// Names and values are kept in step by index; each Add appends one to both.
		/// </summary>
		List<string> m_FieldNames=new List<string>();
		List<string> m_Values=new List<string>();

		public SqlQueryBuilder()
		{
		}
		// specific interface
		public List<string> FieldNames { get { return m_FieldNames; } }
		public List<string> Values { get { return m_Values; } }

		public void Clear() {
			m_FieldNames.Clear();
			m_Values.Clear();
		}
		// valid for int values
		public void Add(string fieldName,int value) {
			m_Values.Add(value.ToString(CultureInfo.InvariantCulture));
			m_FieldNames.Add(fieldName);
		}
		// valid for decimal values
		public void Add(string fieldName,double value) {
			m_Values.Add(value.ToString(CultureInfo.InvariantCulture));
			m_FieldNames.Add(fieldName);
		}
		// valid for string values
		public void Add(string fieldName,string value) {
			// Single quotes are doubled so the value stays one SQL string literal, e.g. O'Neil
			// becomes 'O''Neil'.
			if(value.IndexOf("'")>=0) {
				m_Values.Add(String.Format("'{0}'",value.Replace("'","''")));
			}
			else {
				m_Values.Add(String.Format("'{0}'",value));
			}
			m_FieldNames.Add(fieldName);
		}
		// valid for datetime values
		public void Add(string fieldName,DateTime value) {
			// Formatting is left to AdoLib; Criteria compares it with =.
			m_Values.Add(AdoLib.MkSqlDateTimeANSI(value));
			m_FieldNames.Add(fieldName);
		}

		/// <summary>
		/// Fields are joined with AND and each is compared with =, so % and _ inside a string value
		/// are plain characters. No fields gives an empty string.
		/// </summary>
		public string Criteria {
			get {
				StringBuilder sb=new StringBuilder(80);
				for(int i=0; i<FieldNames.Count; i++) {
					if(i>0) { sb.AppendFormat(" AND"); }
					sb.AppendFormat(" {0} = {1}",FieldNames[i],Values[i]);
				}
				return sb.ToString().Trim();
			}
		}
      // use this overload, if it is necessary to have all defaults in table:
      public string CmdSELECT(string tableName) {
         // it is recommended to use named column references instead of * only
         return CmdSELECT(tableName, "*");
      }

      public string CmdSELECT(string tableName, string fieldNameList) {
         StringBuilder sb = new StringBuilder(80);
         sb.AppendFormat("SELECT {0} FROM [{1}]", fieldNameList, tableName);

         string criteria = Criteria;
         if (criteria.Length > 0) {
            sb.AppendFormat(" WHERE {0}", criteria);
         }
         return sb.ToString();
      }

		/// <summary>
		/// With no fields added there is no WHERE clause, so every row is selected.
		/// </summary>
		public string CmdDELETE(string tableName) {
			StringBuilder sb=new StringBuilder(80);
			sb.AppendFormat("DELETE FROM [{0}]",tableName);

			string criteria=Criteria;
			if(criteria.Length>0) {
				sb.AppendFormat(" WHERE {0}",criteria);
			}
			return sb.ToString();
		}
		/// <summary>
		/// Field order matches value order because both lists are filled together.
		/// </summary>
		public string CmdINSERT(string tableName) {
			string fieldNames=String.Join(",",FieldNames.ToArray());
			string values=String.Join(",",Values.ToArray());
			return String.Format("INSERT INTO [{0}] ({1}) VALUES ({2})",tableName,fieldNames,values);
		}
		/// <summary>
		/// The criteria string is passed in rather than taken from Criteria, since the added fields
		/// are the SET values.
		/// </summary>
		public string CmdUPDATE(string tableName,string criteria) {
			StringBuilder sb=new StringBuilder(80);
			sb.AppendFormat("UPDATE [{0}] SET",tableName);
			for(int i=0; i<FieldNames.Count; i++) {
				sb.AppendFormat(" {0} = {1},",FieldNames[i],Values[i]);
			}
			// Removes the trailing comma after the last assignment; with no fields it removes the
			// final T of SET instead.
			if(sb.Length>0) {
				sb.Length--;//erase last ,
			}
			if(criteria.Length>0) {
				sb.AppendFormat(" WHERE {0}",criteria);
			}
			return sb.ToString();
		}

	}
}

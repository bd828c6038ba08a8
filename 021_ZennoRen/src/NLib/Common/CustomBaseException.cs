/*
 * Base for the library's exceptions: at construction it records the machine name and the assembly,
 * type and method that created the exception, read from the call stack. Every constructor ends in
 * pInit. The five strings survive serialization through GetObjectData and the protected
 * constructor. MkMsg turns them into a multi-line report.
 */
using System;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace ZennoRen.NLib.Common
{
	[Serializable()]
	abstract class CustomBaseException : ApplicationException
	{
		/// <summary>
		/// Counted from pInit: frame 0 is pInit, 1 this class's constructor, 2 the derived
		/// constructor, 3 the code that executed new.
		/// </summary>
		const int stackFrameIndex = 3;

		/// <summary>
		/// Read when the object is built and replaced on deserialization, so it keeps the machine
		/// where the exception was created.
		/// </summary>
		string m_MachineName = Environment.MachineName;
		string m_LogAssemblyName = "";
		string m_LogObjectName = "";
		string m_LogMethodName = "";
		string m_DetailInfo = "";

		public CustomBaseException():base("CustomBaseException created without exception message.")
		{
			pInit("");
		}

		public CustomBaseException(string message) : base(message)
		{ 
			pInit("");
		}

		public CustomBaseException(string message, Exception innerException): base(message, innerException)
		{ 
			pInit("");
		}



		public CustomBaseException(string message, string detailInfo) : base(message)
		{ 
			pInit(detailInfo);
		}

		public CustomBaseException(string message, string detailInfo, Exception innerException): base(message, innerException)
		{ 
			pInit(detailInfo);
		}

		protected CustomBaseException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Keys must match those written in GetObjectData exactly.
			m_MachineName = info.GetString("m_MachineName");
			m_LogAssemblyName = info.GetString("m_LogAssemblyName");
			m_LogObjectName = info.GetString("m_LogObjectName");
			m_LogMethodName = info.GetString("m_LogMethodName");
			m_DetailInfo = info.GetString("m_DetailInfo");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("m_MachineName", m_MachineName);
			info.AddValue("m_LogAssemblyName", m_LogAssemblyName);
			info.AddValue("m_LogObjectName", m_LogObjectName);
			info.AddValue("m_LogMethodName", m_LogMethodName);
			info.AddValue("m_DetailInfo", m_DetailInfo);

			base.GetObjectData(info, context);
		}

		public string MachineName
		{
			get { return m_MachineName;	}
			set { m_MachineName = value; }
		}

		void pInit(string detailInfo)
		{
			try
			{
				StackTrace st = new StackTrace();
				StackFrame sf = st.GetFrame(stackFrameIndex);
				MethodBase mb = sf.GetMethod();

				m_DetailInfo = detailInfo;
				m_LogAssemblyName = mb.DeclaringType.Assembly.GetName().Name;
				m_LogObjectName = mb.DeclaringType.Name;
				m_LogMethodName = mb.Name;
			}
			catch
			{
				// Any failure, such as a too-shallow stack giving a null frame, leaves the other
				// log fields unchanged and puts this marker in the method name.
				m_LogMethodName = "[Constructor Error in class CustomBaseException]";
			}
		}

		public string MkMsg(Type exceptionType)
		{
			// If the inner exception is also one of these, the report comes wholly from it,
			// recursively, so this object's message and detail info are not shown.
			if (this.InnerException is CustomBaseException)
			{
				return (this.InnerException as CustomBaseException).MkMsg(this.InnerException.GetType());
			}
			else
			{
			   
				StringBuilder sb = new StringBuilder(80);

				// For a wrapped foreign exception, its message and type name are reported together
				// with the location this object captured.
				if (this.InnerException != null)
				{
					sb.AppendLine(this.InnerException.Message);
					sb.AppendLine();
					sb.AppendLine("Problem source:");
					sb.AppendLine(string.Format("- Method:\t\t{0}", m_LogMethodName));
					sb.AppendLine(string.Format("- Object:\t\t{0}", m_LogObjectName));
					sb.AppendLine(string.Format("- Assembly:\t{0}", m_LogAssemblyName));
					sb.Append(string.Format("- Exception Type:\t{0}", this.InnerException.GetType().Name));
				}
				else
				{
					sb.AppendLine(this.Message);
					sb.AppendLine();
					sb.AppendLine("Problem source:");
					sb.AppendLine(string.Format("- Method:\t\t{0}", m_LogMethodName));
					sb.AppendLine(string.Format("- Object:\t\t{0}", m_LogObjectName));
					sb.AppendLine(string.Format("- Assembly:\t{0}", m_LogAssemblyName));
					// exceptionType is used only here, when there is no inner exception.
					sb.Append(string.Format("- Exception Type:\t{0}", exceptionType.Name));
				}

				string info = MkDetailnfo();
				// The last Append leaves no newline, so the two AppendLine calls give one blank
				// line before the detail block.
				if (info.Length > 0)
				{
					sb.AppendLine();
					sb.AppendLine();
					sb.Append(info);
				}
				return sb.ToString();
			}
		}

		public string MkDetailnfo()
		{
			if (m_DetailInfo == null || m_DetailInfo.Length == 0)
			{
				return "";
			}
			return string.Format("Detail Info:\n\n{0}", m_DetailInfo);
		}
		
	}
}

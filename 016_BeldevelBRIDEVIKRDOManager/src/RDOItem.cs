/*
 * RDOItem pairs a data object with a variable name and an x/y position. The object is either
 * created from a type or copied from an existing one, then wired to the unit system, resolve
 * callback and resolve context through Prepare. If either step fails, DataObject stays null and no
 * wiring is done. Serialization writes the object type, its file-stream bytes, the name and the
 * position. The deserializing constructor reads these back, taking its context data from
 * StreamingContext.Context.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.Text;

using Beldevel.BRIDEVIK.ResolveObj;

namespace Beldevel.BRIDEVIK.RDOManager
{
	/// <summary>
	///   Stores the assigned variable name, an RDO Object and possibly
	///   its serialization stream.  Must be serializable.
	/// </summary>
	[Serializable]
	public class RDOItem : ISerializable, IDisposable
	{
		private RslvDataObj	dataObject;
		private string varName;
		private double xPosition;
		private double yPosition;

		/// <summary>
		/// Holds the items feeding this one; RDOManagement.Update clears and refills it from the
		/// connection list before ordering execution.
		/// </summary>
		internal List<RDOItem> UpstreamItems = new List<RDOItem>();

		//====================================================================
		public RDOItem(RDOResolveContextData ctx, string varName, RDOType rdoType)
		{
			VarName = varName;
			try
			{
				dataObject = (RslvDataObj)Activator.CreateInstance(rdoType.ObjectType);
			}
			catch (Exception)
			{
				dataObject = null;
				// Returning here skips Prepare and leaves DataObject null, so callers must check
				// it before use.
				return;
			}
			Prepare(ctx);
		}

		//====================================================================
		public RDOItem(RDOResolveContextData ctx, string varName, RslvDataObj dataObject)
		{
			VarName = varName;
			try
			{
				this.dataObject = RslvDataObj.Copy(dataObject);
			}
			catch (Exception)
			{
				this.dataObject = null;
				return;
			}
			Prepare(ctx);
		}

		//====================================================================
		private void Prepare(RDOResolveContextData ctx)
		{
			if (dataObject == null)
			{
				return;
			}

			// ctx must not be null here, but each of its fields is optional and a null field is
			// simply skipped.
			if (ctx.unitSys != null)
			{
				dataObject.SetAsInteractive(ctx.unitSys);
			}

			if (ctx.resolveCB != null)
			{
				dataObject.SetResolveCallback(ctx.resolveCB, ctx.resolveHandle);
			}

			if (ctx.resolveCtx != null)
			{
				dataObject.PassRslvContext(ctx.resolveCtx);
			}
		}

		//====================================================================
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		//====================================================================
		protected virtual void Dispose(bool disposing)
		{
			if (dataObject==null)
			{
				return;
			}
			// The data object need not implement IDisposable; if it does not, disposal does
			// nothing.
			IDisposable _dispDataObj = dataObject as IDisposable;
			if (_dispDataObj != null)
			{
				_dispDataObj.Dispose();
			}
		}

		//====================================================================
		protected RDOItem(SerializationInfo info, StreamingContext context)
		{
			Type objType = (Type)info.GetValue("ObjectType", typeof(Type));
			try
			{
				// Only a data object type is built; a stream naming any other type is refused.
				if (!typeof(RslvDataObj).IsAssignableFrom(objType))
				{
					throw new SerializationException("Not a data object type: " + objType);
				}
				RslvDataObj obj = (RslvDataObj)Activator.CreateInstance(objType);
				dataObject = obj;
				// FromByteArray passes its RDOResolveContextData as the streaming context. Prepare
				// runs before SetFileStream, so the bytes load into an object already wired to
				// units and callbacks.
				RDOResolveContextData ctx = (RDOResolveContextData) context.Context;
				Prepare(ctx);
				byte[] barr = (byte[])info.GetValue("FileStream", typeof(byte[]));
				string errMsg = string.Empty;
				// A nonzero return signals failure, with the reason in errMsg.
				if (dataObject.SetFileStream(barr, ref errMsg) != 0)
				{
					throw new Exception(errMsg);
				}
				VarName = info.GetString("VarName");
				xPosition = info.GetDouble("xpos");
				yPosition = info.GetDouble("ypos");
			}
			catch (Exception)
			{
				// Every failure in this block, including the type refusal above, surfaces as this
				// one message naming the type.
				throw new Exception("Unable to build data object of type: " + objType);
			}
		}

		//====================================================================
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			byte[] byteArr = null;
			string errMsg = string.Empty;
			// dataObject must be non-null here. The key names written below must match those read
			// by the deserializing constructor.
			int ret = dataObject.GetFileStream(ref byteArr, ref errMsg);
			if (ret != 0)
			{
				throw new Exception(errMsg);
			}
			info.AddValue("ObjectType", dataObject.GetType(), typeof(Type));
			info.AddValue("FileStream", byteArr);
			info.AddValue("VarName", VarName);
			info.AddValue("xpos", XPosition);
			info.AddValue("ypos", YPosition);
		}

		//====================================================================
		public RslvDataObj DataObject
		{
			get { return dataObject; }
			set { dataObject = value; }
		}

		//====================================================================
		public string VarName
		{
			get { return varName; }
			set { varName = value; }
		}

		//====================================================================
		public double XPosition
		{
			get { return xPosition; }
			set { xPosition = value; }
		}

		//====================================================================
		public double YPosition
		{
			get { return yPosition; }
			set { yPosition = value; }
		}

	}  //class: RDOItem
}  //namespace: Beldevel.BRIDEVIK.RDOManager

using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

using Beldevel.BRIDEVIK.ResolveObj;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.RDOManager
{
	public class RDOResolveContextData
	{
		public PxUnits unitSys;
		public ResolveCB resolveCB;
		public IntPtr resolveHandle;
		public WrkResolveContext resolveCtx;

		public RDOResolveContextData()
		{
		}

		public RDOResolveContextData(PxUnits _unitSys, ResolveCB _resolveCB, IntPtr _resolveHandle,
			                         WrkResolveContext _resolveCtx)
		{
			this.unitSys = _unitSys;
			this.resolveCB = _resolveCB;
			this.resolveHandle = _resolveHandle;
			this.resolveCtx = _resolveCtx;
		}
	}

	/// <summary>
	///  Class which manages a list of rather data objects and
	///  a network (a graph or simple list of references from 
	///  data object which represent links from  parent -> children).
	///  On deserialization a resolve context must be supplied.
	///  This object must also have a way of updating all underlying 
	///  objects, in the correct order, based on the network (list of links).
	/// </summary>
	public class RDOManagement : IDisposable
	{
		private RDOItemList m_ItemList;
		private RDOConnectionList m_ConnectionList;

		//====================================================================
		public RDOManagement()
		{
			ItemList = new RDOItemList();
			ConnectionList = new RDOConnectionList();
		}

		//====================================================================
		public void Reset()
		{
			m_ItemList.Dispose();
			ItemList = new RDOItemList();
			m_ConnectionList.Clear();
		}

		//====================================================================
		public RDOItemList ItemList
		{
			get { return m_ItemList; }
			set { m_ItemList = value; }
		}

		//====================================================================
		public RDOConnectionList ConnectionList
		{
			get { return m_ConnectionList; }
			set { m_ConnectionList = value; }
		}

		//====================================================================
		public bool Remove(RDOItem item)
		{
			return Remove(item, null);
		}

		//====================================================================
		public bool Remove(RDOItem item, AddLogText dlgLog)
		{
			if (item == null || !ItemList.ContainsKey(item.VarName))
			{
				return false;
			}

			List<RDOConnection> connList = new List<RDOConnection>();
			foreach (RDOConnection connection in ConnectionList)
			{
				if (string.Compare(connection.From, item.VarName) == 0 ||
					string.Compare(connection.To, item.VarName) == 0)
				{
					if (ItemList.TryGetValue(connection.To, out RDOItem to))
					{
						if (to != item)
						{
							to.DataObject.Disconnect(item.DataObject);
						}
						connList.Add(connection);
					}
				}
			}

			foreach (RDOConnection connection in connList)
			{
			    ConnectionList.Remove(connection);
			}

			if (dlgLog != null)
			{
				dlgLog("Removing " + item.VarName, LogSeverity.eMsg);
			}

			ItemList.Remove(item.VarName);

			item.Dispose();

			return true;
		}

	  //====================================================================
	  public void Update(AddLogText dlgLog)
	  {
	    //Compute the dependence hierarchy between the items
      //
	    foreach (KeyValuePair<string, RDOItem> vp in ItemList)
	    {
				RDOItem item = vp.Value;
	      item.UpstreamItems.Clear();
	      foreach (RDOConnection conn in ConnectionList)
	      {
	        if (string.Compare(conn.To, item.VarName) == 0 && ItemList.TryGetValue(conn.From, out RDOItem from))
	        {
						item.UpstreamItems.Add(from);
	        }
	      }
	    }  //for

	    //Find items with no dependencies and place nodes
      //in the order of depenednce.
      //
	    List<List<RDOItem>> gen = new List<List<RDOItem>>();
	    List<RDOItem> visited = new List<RDOItem>();
	    do
	    {
		    List<RDOItem> activeGen = new List<RDOItem>();
				foreach (KeyValuePair<string, RDOItem> vp in ItemList)
				{
			    RDOItem item = vp.Value;
			    if (!visited.Contains(item))
			    {
				    bool active = false;
				    foreach (RDOItem conn in item.UpstreamItems)
				    {
					    if (!visited.Contains(conn))
					    {
						    active = true;
						    break;
					    }
			    }
				    if (!active)
				    {
					    activeGen.Add(item);
				    }
					  }
				}
	      if (activeGen.Count == 0)
	      {
	        break;
	      }
	      gen.Add(activeGen);
				for (int i = 0; i < activeGen.Count; i++)
	      {
		      visited.Add(activeGen[i]);
	      }
	    } while (visited.Count != ItemList.Count);

      //Execute each item, and report results
      //
	    if (dlgLog != null)
	    {
		    dlgLog("Executing Data Objects", LogSeverity.eMsg);
	    }
	    for (int iGen = 0; iGen < gen.Count; iGen++)
	    {
		    string msg = "Gen[" + (iGen + 1) + "]: ";
		    for (int iIter = 0; iIter < gen[iGen].Count; iIter++)
		    {
			    RDOItem item = gen[iGen][iIter];
			    if (iIter > 0)
			    {
				    msg += ",";
			    }
			    string errMsg = string.Empty;
			    if (item.DataObject.Execute(ref errMsg) != EXEC.SUCCESS)
			    {
				    throw new Exception(errMsg);
			    }
			    msg += item.VarName;
		    }
		    dlgLog?.Invoke(msg, LogSeverity.eMsg);
	    }

	  }  //Update

	  //====================================================================
	  public void Dispose()
		{
		  Dispose(true);
		  GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			ItemList.Dispose();
		}

		//====================================================================
		public byte[] ToByteArray()
		{
			using (MemoryStream ms = new MemoryStream())
			{
				BinaryFormatter bf = new BinaryFormatter();
				bf.Serialize(ms, ItemList);
				bf.Serialize(ms, ConnectionList);
				ms.Seek(0, SeekOrigin.Begin);
				return ms.ToArray();
			}
		}

		//====================================================================
		public void FromByteArray(byte[] barr, RDOResolveContextData ctx)
		{
			Reset();

			MemoryStream ms = new MemoryStream();
			try
			{
				//This is kind of tricky, we have to deserialize
				//the item list with the appropriate streaming
				//context...
				//
				StreamingContext ctxRead = new StreamingContext(StreamingContextStates.File, ctx);
				BinaryFormatter bf = new BinaryFormatter(null, ctxRead);
				bf.Binder = new RDOStreamBinder();
				ms.Write(barr, 0, barr.Length);
				ms.Seek(0, SeekOrigin.Begin);
				ItemList = (RDOItemList) bf.Deserialize(ms);
				ConnectionList = (RDOConnectionList) bf.Deserialize(ms);
			}
			finally
			{
				ms?.Dispose();
			}

			//Reconnect items that are connected to other items...
			//
			foreach (RDOConnection connection in ConnectionList)
			{
				if (ItemList.TryGetValue(connection.From, out RDOItem fromItem) &&
					ItemList.TryGetValue(connection.To, out RDOItem toItem))
				{
					toItem.DataObject.Connect(fromItem.DataObject, fromItem.VarName, connection.Port);
				}
			}
		}

		//====================================================================
		/// <summary>
		///   Admits only what ToByteArray writes: the item and connection
		///   lists, their items and connections, and the holder that each
		///   item's data object type is written as.  Any other type in the
		///   stream is refused.
		/// </summary>
		private sealed class RDOStreamBinder : SerializationBinder
		{
			private static readonly Type[] admitted =
			{
				typeof(RDOItemList), typeof(RDOItem), typeof(RDOConnectionList), typeof(RDOConnection),
				typeof(object).Assembly.GetType("System.UnitySerializationHolder")
			};

			public override Type BindToType(string assemblyName, string typeName)
			{
				string assembly = new AssemblyName(assemblyName).Name;
				foreach (Type t in admitted)
				{
					if (t.FullName == typeName && t.Assembly.GetName().Name == assembly)
					{
						return t;
					}
				}
				throw new SerializationException("Type not allowed in an RDO stream: " + typeName + ", " + assemblyName);
			}
		}
	}  //class: RDOManagement
}  //namespace: Beldevel.BRIDEVIK.RDOManager

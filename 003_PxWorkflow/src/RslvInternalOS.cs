/*
 * Implements the generic communications OS interface for Resolve without driving any live
 * application: it reports its name and application as Resolve, keeps the DDE data server pointer
 * it is given, and answers each query with a fixed value. Start, Connect, SaveModel and Shutdown
 * do nothing, it is always ready and never busy, and every int-returning XML or history call
 * returns 1.
 */
using System.Collections.Generic;

public class RslvInternalOS : Beldevel.Communications.PXGenericOS
{
	unsafe public RslvInternalOS(tPXDataServerDDE* pDataServerDDE)
	{
		m_pDataServerDDE = pDataServerDDE;
	}

	#region just implement vtable rest are all empty
	override public string AppName { get 
	{
		return "Resolve";
	}
	}
	
	override public Beldevel.Communications.PXCommsApplication Application 
	{ 
		get
		{
			return Beldevel.Communications.PXCommsApplication.Resolve;
		}
		
		// The setter discards its value, so Application reads back as Resolve whatever a caller
		// assigns.
		set
		{
			
		}
	}
	
	override public void	Start(Beldevel.Communications.PXCommsApplication app)
	{

	}

	override public void	Connect(Beldevel.Communications.PXCommsApplication app,int pid)
	{

	}

	override public void	SaveModel(string SaveAs)
	{

	}
	
	override public void	Shutdown()
	{

	}

	/// <summary>
	/// Never returns null: an unset lastCmdError comes back as an empty string, so callers can use
	/// the result without a null check.
	/// </summary>
	override public string LastCmdError()
	{
		if (null == lastCmdError) return (string.Empty);
		return (lastCmdError);
	}
	
	override public bool IsBusy()
	{
		return (false);
	}
	
	override public bool IsReady()
	{
		return (true);
	}
	
	override public int	DoAbort()
	{
		return (0);
	}
	
	override public int	GetLastError()
	{
		return (0);
	}
	
	override public string	GetLastErrorMessage()
	{
		return string.Empty;
	}
	
	override public string	GetErrorDescription(int code)
	{
		return string.Empty;
	}
	
	/// <summary>
	/// Returns -1, which no real process id takes; GetOSProcessID answers the same way.
	/// </summary>
	override public int GetAppProcessID()
	{
		return (-1);
	}
	
	override public int GetOSProcessID()
	{
		return (-1);
	}
	
	override public string GetAppBuildNo()
	{
		return string.Empty;
	}
	
	override public string GetOSBuildNo()
	{
		return string.Empty;
	}
	
	override public void SetUseRawValues(int useRawValues)
	{
		
	}

	/// <summary>
	/// Returns 1 without writing xmlFile; the XML and history methods below also return 1 and leave
	/// their output arrays and err untouched.
	/// </summary>
	override public int GetEquipXml(string xmlFile)
	{
		return (1);
	}

	override public int GetEquipXmlEx(string xmlFile, bool flag, List<string> list)
	{
		return (1);
	}

	override public int GetHistoryXml(string xmlFile)
	{
		return (1);
	}

	override public int GetHistoricalDataTableXml(string xmlFile)
	{
		return (1);
	}

	override public int RunHistoryXml(string xmlFile, string [] inputVars, double [] inputValues, string [] outputVars, string [] simVars, int [][] status, double [][] simData, ref string err)
	{
		return (1);
	}

	override public int SetHistoryControlVars(string [] inputVars, double [] inputValues, ref string err)
	{
		return (1);
	}

	override public void HandleTagXml(string xmlFile,string tag,string node, bool get)
	{
		// Dummy
	}
	#endregion just implement vtable rest are all empty

	#region private members
	unsafe tPXDataServerDDE*		  m_pDataServerDDE;
	string							  lastCmdError;
	#endregion private members
}

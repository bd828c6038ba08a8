/// <summary>
/// Host application object; start-up and shutdown defer entirely to CWinApp.
/// </summary>
internal class CLedaFlowLinkApp : CWinApp
{
	public int InitInstance()
	{
		return base.InitInstance();
	}

	/// <summary>
	/// Empty body, so help requests produce no action.
	/// </summary>
	public void WinHelp(ulong dwData, uint nCmd)
	{
	}

	public int ExitInstance()
	{
		return base.ExitInstance();
	}
}

internal unsafe class CLedaFlowConfig
{
	/// <summary>
	/// Always reports success, though nothing is read.
	/// </summary>
	public bool Load()
	{
		return true;
	}

	public void ReadRegistry(HKEY__* hRoot, CString* sSubKey)
	{
	}

	public void Save()
	{
	}
}

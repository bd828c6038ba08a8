/// <summary>
/// Keeps the two native pointers passed to the constructor in protected fields without checking
/// them for null.
/// </summary>
public unsafe class CWrkCustomItemDelegates
{
	protected CWrkDataFlow* m_pDataFlow;
	protected CWrkVariableCollection* m_pclVars;

	public CWrkCustomItemDelegates( CWrkDataFlow* p, CWrkVariableCollection* pclVars )
	{
		m_pDataFlow = p;
		m_pclVars = pclVars;
	}
}

/// <summary>
/// Stores pointers to a data flow and a variable collection, given at construction, for derived
/// classes to use.
/// </summary>
public class CWrkCustomItemDelegates
{
	unsafe protected CWrkDataFlow *m_pDataFlow;
	unsafe protected CWrkVariableCollection *m_pclVars;

	unsafe public CWrkCustomItemDelegates(CWrkDataFlow *p, CWrkVariableCollection *pclVars)
	{
		m_pDataFlow = p;
		m_pclVars = pclVars;
	}
}

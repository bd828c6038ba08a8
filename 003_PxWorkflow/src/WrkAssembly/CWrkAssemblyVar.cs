/*
 * Holds a data flow pointer and an encapsulated variable collection pointer that start null and
 * are set separately, through SetDataFlow and SetVars, after construction.
 */
namespace WrkAssembly
{
	using Beldevel.BRIDEVIK.Object;


	public class CWrkAssemblyVar
	{
		unsafe protected CWrkDataFlow				   *m_pDataFlow;
		unsafe protected CWrkVariableCollectionEncapsulated *m_pclVars;

		unsafe public CWrkAssemblyVar()
		{
			m_pDataFlow = null;
			m_pclVars = null;
		}

		unsafe public void SetDataFlow(CWrkDataFlow *p)
		{
			m_pDataFlow = p;
		}

		unsafe public void SetVars(CWrkVariableCollectionEncapsulated* pclVars)
		{
			m_pclVars = pclVars;
		}
	}
}

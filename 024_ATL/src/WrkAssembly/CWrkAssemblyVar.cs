/*
 * Holds a data-flow pointer and a variable-collection pointer for derived classes. Both are null
 * after construction and are set independently through SetDataFlow and SetVars.
 */
namespace WrkAssembly
{
	public unsafe class CWrkAssemblyVar
	{
		protected CWrkDataFlow* m_pDataFlow;
		protected CWrkVariableCollectionEncapsulated* m_pclVars;

		public CWrkAssemblyVar()
		{
			m_pDataFlow = null;
			m_pclVars = null;
		}

		public void SetDataFlow( CWrkDataFlow* p )
		{
			m_pDataFlow = p;
		}

		public void SetVars( CWrkVariableCollectionEncapsulated* pclVars )
		{
			m_pclVars = pclVars;
		}
	}
}

/*
 * Holds two native pointers that stay null until SetDataFlow and SetVars assign them.
 */
namespace WrkAssembly
{
    public class CWrkAssemblyVar 
    {
        /// <summary>
        /// Both setters store the pointer as given, so the caller must keep the native object
        /// alive.
        /// </summary>
        protected unsafe NativeDataFlow* m_pDataFlow = null;
        protected unsafe NativeVariables* m_pclVars = null;
        public unsafe CWrkAssemblyVar()
        {
        }

        public unsafe void SetDataFlow(NativeDataFlow* p)
        {
            m_pDataFlow = p;
        }

        public unsafe void SetVars(NativeVariables* pclVars)
        {
            m_pclVars = pclVars;
        }
    }
};

/*
 * Declares an exception type with no members, and a class that stores a native data-flow pointer
 * and a native variable-set pointer passed to its constructor.
 */
using System;

public class WrkMethodLoadException : System.Exception
{
}

public class CWrkCustomItemDelegates
{
    protected unsafe NativeDataFlow* m_pDataFlow;
    protected unsafe NativeVariableSet* m_pclVars;
    public unsafe CWrkCustomItemDelegates(NativeDataFlow* p, NativeVariableSet* pclVars)
    {
        m_pDataFlow = p;
        m_pclVars = pclVars;
    }
};

// Stands in for the workflow engine's native property tree (CWrkVarProperties) that WrkReflector fills:
// add a child property, or link a node to the path of a type expanded earlier. Bound to Native020.
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    [DllImport("Native020", EntryPoint = "AddVarProperty")]
    internal static extern CWrkVarProperties* AddVarProperty(CWrkVarProperties* parent, string name, string typeName, [MarshalAs(UnmanagedType.U1)] bool writable, [MarshalAs(UnmanagedType.U1)] bool hidden);

    [DllImport("Native020", EntryPoint = "LinkVarProperties")]
    internal static extern void LinkVarProperties(CWrkVarProperties* root, CWrkVarProperties* node, int[] path, int pathLength);
}

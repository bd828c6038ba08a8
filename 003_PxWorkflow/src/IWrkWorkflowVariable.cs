using System.Runtime.InteropServices;

/// <summary>A C# reference of a WorkflowVariable as declared in the original C++ file.</summary>
public interface IWrkWorkflowVariable
{
  /// <summary>Gets the name of this workflow variable.</summary>
  /// <returns>The name of this workflow variable.</returns>
  string GetWorkflowVariableName();

  /// <summary>Gets whether this workflow variable is mandatory or user-optional for workflow execution.</summary>
  /// <returns>Whether this workflow variable is mandatory (true) or user-optional (false) for workflow execution.</returns>
  [return: MarshalAs(UnmanagedType.U1)]
  bool IsMandatory();

  /// <summary>Gets this workflow variable's value.</summary>
  /// <returns>This workflow variable's value.</returns>
  object DoGet();

  /// <summary>Sets this workflow variable's value.</summary>
  /// <param name="obj">The object to set this workflow variable to.</param>
  void DoSet(object obj);
}

using System.Collections.Generic;

/// <summary>A C# reference of a Workflow as declared in the original C++ file.</summary>
public interface IWrkWorkflow
{
  /// <summary>Gets the name of this workflow.</summary>
  /// <returns>The name of this workflow.</returns>
  string GetWorkflowName();

  /// <summary>Gets the input variables for this workflow.</summary>
  /// <returns>A list of the input variables for this workflow..</returns>
  List<IWrkWorkflowVariable> GetInputVariables();

  /// <summary>Gets the output variables for this workflow.</summary>
  /// <returns>A list of the output variables for this workflow..</returns>
  List<IWrkWorkflowVariable> GetOutputVariables();

  /// <summary>Initialises this workflow.</summary>
  /// <returns>An integer not used in current workflows.</returns>
  int Initialise();

  /// <summary>Executes this workflow.</summary>
  /// <returns>An integer not used in current workflows.</returns>
  int Execute();
}

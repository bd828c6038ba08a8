namespace Beldevel.BRIDEVIK.RDOManager
{
	/// <summary>
	///   Severity of a line written to the manager's log.
	/// </summary>
	public enum LogSeverity
	{
		eMsg,
		eError
	}

	/// <summary>
	///   Receives the log lines of the manager (e.g. while updating).
	/// </summary>
	public delegate void AddLogText(string text, LogSeverity severity);
}  //namespace: Beldevel.BRIDEVIK.RDOManager

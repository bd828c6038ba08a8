/// <summary>
/// Holds public static type-name strings, with the data argument type written in both .NET dotted
/// and C++/CLI double-colon form.
/// </summary>
public class CWrkTypeDefs {
    public CWrkTypeDefs() {}
    public static string NeedsInterruptDelegate = "Beldevel.BRIDEVIK.VisualWorkflow.VisualWorkflowTypes.Interrupt";
	public static string NeedsDataArgTypeNET = "PxManagedUtils.WrkData";
	public static string NeedsDataArgTypeCLR = "PxManagedUtils::WrkData";
}

/// <summary>
/// Empty class with only a public parameterless constructor and no members.
/// </summary>
public class WrkAttributeUtils {
    public WrkAttributeUtils() {}
}

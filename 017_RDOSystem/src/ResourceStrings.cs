/// <summary>
///   Stand-in for the assembly's hidden string table: it returns a token built from the id
///   (the same id gives the same token) and decodes nothing.
/// </summary>
internal static class ResourceStrings
{
	public static string atg(int id)
	{
		return "S" + id;
	}
}

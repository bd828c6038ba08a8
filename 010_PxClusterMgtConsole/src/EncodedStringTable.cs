// Stand-in for the assembly's hidden string table: it returns a token built from the index ("S" + index), never the
// text, so the same index always gives the same token. Resources named through it are stored under those tokens.
internal static class EncodedStringTable
{
	public static string GetStringByIndex(int index)
	{
		return "S" + index;
	}
}

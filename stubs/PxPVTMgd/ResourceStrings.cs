// Stand-in for the hidden string table of PxPVTMgd (part 012). The table is not part of the
// suite and is not decoded: every id gives a token built from the id ("S29223"), the same id
// always the same token.
internal static class ResourceStrings
{
    internal static string GetString(int id) { return "S" + id; }
    internal static string msm(int id) { return "S" + id; }
}

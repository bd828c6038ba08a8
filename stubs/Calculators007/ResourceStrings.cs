// Stand-in for the hidden string table of part 007's assembly. The table itself is not part of the suite and is not
// decoded: every id gives a token built from the id ("S19815"), the same id always the same token, so data-server
// names, table titles and resource keys still round-trip.
internal static class ResourceStrings
{
    internal static string GetString(int id) { return "S" + id; }
    internal static string azrd(int id) { return "S" + id; }
}

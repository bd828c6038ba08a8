// Stand-in for the hidden string table of PxFlashMgd (part 011). The table itself is not part of
// the suite and is not decoded: every id gives a token built from the id ("S38160"), the same id
// always the same token, so port names and XML tags still round-trip.
internal static class ResourceStrings
{
    internal static string GetString(int id) { return "S" + id; }
    internal static string vch(int id) { return "S" + id; }
}

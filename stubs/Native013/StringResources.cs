// Stands in for 013's hidden string table: returns a token built from the id ("S" + id), never the hidden text.
internal static class StringResources
{
    internal static string ljf(int id)
    {
        return "S" + id;
    }
}

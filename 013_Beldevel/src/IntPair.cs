/// <summary>
/// Mutable value type holding two public int fields, with no behavior.
/// </summary>
internal struct IntPair
{
  public int First;
  public int Second;
}

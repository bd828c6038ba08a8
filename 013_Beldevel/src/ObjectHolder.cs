/// <summary>
/// A mutable holder that carries a single object reference in its public Payload field.
/// </summary>
internal class ObjectHolder
{
	public object Payload;

	public ObjectHolder()
	{
	}
}

/// <summary>
/// Wraps any managed object in one public field, m_obj.
/// </summary>
public class CWrkManagedObject
{
    public object m_obj;
}

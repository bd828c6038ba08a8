internal class AutoCopyDispatcher
{
    /// <summary>
    /// Returns 0 after copying into target, or 1 when source does not implement IWrkAutoCopy; a
    /// null source also gives 1.
    /// </summary>
    public static int TryDeepCopy(object source, object target)
    {
        PxManagedUtils.WrkInterfaces.IWrkAutoCopy autoCopy = source as PxManagedUtils.WrkInterfaces.IWrkAutoCopy;
        if (autoCopy == null)
        {
            return 1;
        }
        autoCopy.DeepCopy(target);
        return 0;
    }

    public AutoCopyDispatcher()
    {
    }
}

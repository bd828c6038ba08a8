internal class AutoCopyDispatcher
{
    /// <summary>
    /// Returns 0 after copying into target, or 1 when target does not implement IWrkAutoCopy; a
    /// null target also gives 1.
    /// </summary>
    public static int TryDeepCopy(object source, object target)
    {
        PxManagedUtils.WrkInterfaces.IWrkAutoCopy autoCopy = target as PxManagedUtils.WrkInterfaces.IWrkAutoCopy;
        if (autoCopy == null)
        {
            return 1;
        }
        autoCopy.DeepCopy(source);
        return 0;
    }

    public AutoCopyDispatcher()
    {
    }
}

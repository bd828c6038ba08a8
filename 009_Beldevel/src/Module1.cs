/*
 * Static helpers: build a path-surface holder into a ref argument, resize a list of doubles to an
 * exact length, and reject integers outside an inclusive range.
 */
using System;
using System.Collections.Generic;
using Beldevel.BRIDEVIK.ResolveObj;

internal partial class Module1
{
    internal static void CreatePathSurfaceHolder(ref PathSurfaceHolder holder, string path, PVTPResolveObjects.PathToSurfaceForm form)
    {
        holder = new PathSurfaceHolder(path, form);
    }

    /// <summary>
    /// Count 5 with size 3 drops the last two items; size 7 appends two LdNA values.
    /// </summary>
    internal static void TrimList(List<double> list, int size)
    {
        int count = list.Count;
        if (size < count)
        {
            list.RemoveRange(size, count - size);
            return;
        }
        if (size <= count)
        {
            return;
        }
        if (size > list.Capacity)
        {
            list.Capacity = size;
        }
        for (int remaining = size - count; remaining > 0; remaining--)
        {
            list.Add(RslvConstants.LdNA);
        }
    }

    /// <summary>
    /// Both bounds are inclusive, so a value equal to max passes.
    /// </summary>
    internal static void CheckRange(int value, int min, int max)
    {
        if (value < min || value > max)
        {
            throw new IndexOutOfRangeException();
        }
    }
}

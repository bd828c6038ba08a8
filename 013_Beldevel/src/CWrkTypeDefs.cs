/*
 * Exposes three public static strings that the static constructor assigns before the class is
 * first used. They are not readonly, so any code can overwrite them.
 */
using System;

public class CWrkTypeDefs
{
    public static String NeedsInterruptDelegate;
    public static String NeedsDataArgTypeNET;
    public static String NeedsDataArgTypeCLR;

    static CWrkTypeDefs()
    {
        NeedsInterruptDelegate = "Initialise";
        NeedsDataArgTypeNET = "Task*";
        NeedsDataArgTypeCLR = "System.Int32";
    }
}

/*
 * An exception type adding nothing beyond what Exception provides.
 */
using System;

public class WrkMethodLoadException : Exception
{
}

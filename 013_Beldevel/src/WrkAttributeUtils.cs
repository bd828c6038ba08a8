using System;

/// <summary>
/// Attribute helper functions.
/// </summary>
public class WrkAttributeUtils
{
}

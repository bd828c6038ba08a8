namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Number formats of ConvLib.MkString(double, StringConvDigitFormat).
    /// </summary>
    internal enum StringConvDigitFormat
    {
        None = 0,
        Round0digits = 10,
        Round1digits = 11,
        Round2digits = 12,
        Round3digits = 13
    }
}

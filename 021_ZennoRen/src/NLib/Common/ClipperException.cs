/*
 * Exception type that carries only a message string, passed unchanged to Exception.
 */
using System;

namespace ZennoRen.NLib.Common
{
    internal class ClipperException : Exception
    {
        public ClipperException(string description) : base(description) {}
    }
} // namespace ZennoRen.NLib.Common

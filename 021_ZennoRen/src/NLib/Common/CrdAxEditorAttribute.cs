using System;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// Marks a CrdAx property as editable for the given axis configuration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    internal class CrdAxEditorAttribute : Attribute
    {
        public CrdAxEditorAttribute(AxConfiguration axConfiguration)
        {
            AxConfiguration = axConfiguration;
        }

        public AxConfiguration AxConfiguration { get; private set; }
    }
}

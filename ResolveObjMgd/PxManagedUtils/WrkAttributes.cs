using System;

namespace PxManagedUtils
{
    /// <summary>Marks a class or enum as a workflow/Resolve type. Attributes is the comma list of roles the part passes.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
    public class WrkTypeAttribute : Attribute
    {
        private readonly string name;
        private readonly string attributes;

        public WrkTypeAttribute(string name, string attributes)
        {
            this.name = name;
            this.attributes = attributes ?? string.Empty;
        }

        public string Name { get { return name; } }
        public string Attributes { get { return attributes; } }
    }

    /// <summary>Describes a method exposed to the workflow: name, roles, description and parameter documentation ("param~doc|param2~doc").</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false, Inherited = true)]
    public class WrkMethodDescriptorAttribute : Attribute
    {
        private readonly string name;
        private readonly string attributes;
        private readonly string description;
        private readonly string[] parameterDocs;

        public WrkMethodDescriptorAttribute(string name, string attributes, string description)
            : this(name, attributes, description, new string[0]) { }

        public WrkMethodDescriptorAttribute(string name, string attributes, string description, string paramDocs)
            : this(name, attributes, description, string.IsNullOrEmpty(paramDocs) ? new string[0] : paramDocs.Split('|')) { }

        public WrkMethodDescriptorAttribute(string name, string attributes, string description, string[] paramDocs)
        {
            this.name = name;
            this.attributes = attributes ?? string.Empty;
            this.description = description ?? string.Empty;
            this.parameterDocs = paramDocs ?? new string[0];
        }

        public string Name { get { return name; } }
        public string Attributes { get { return attributes; } }
        public string Description { get { return description; } }
        public string[] ParameterDocs { get { return parameterDocs; } }
    }

    /// <summary>Unit (variable) id of a property, parameter or indexer.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.ReturnValue | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class WrkUnitAttribute : Attribute
    {
        private readonly int unit;

        public WrkUnitAttribute(int unitId) { unit = unitId; }

        public int Unit { get { return unit; } }
    }

    /// <summary>Whether a property is shown by the workflow browser.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class WrkBrowseableAttribute : Attribute
    {
        private readonly bool browseable;

        public WrkBrowseableAttribute(bool browseable) { this.browseable = browseable; }

        public bool Browseable { get { return browseable; } }
    }

    /// <summary>A field the cloner does not deep-copy: Reference true keeps the source's reference, false leaves the target's own value.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class WrkNonClonableAttribute : Attribute
    {
        private readonly bool reference;

        public WrkNonClonableAttribute(bool reference) { this.reference = reference; }

        public bool Reference { get { return reference; } }
    }

    /// <summary>A member kept for old workflows, with the message telling what to use instead.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class WrkObsoleteAttribute : Attribute
    {
        private readonly string message;

        public WrkObsoleteAttribute(string message) { this.message = message; }

        public string Message { get { return message; } }
    }

    /// <summary>Assembly-level data for the RDO manager: the short category its types are listed under.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public class WrkAssemblyDataAttribute : Attribute
    {
        public string shortCategory;

        public WrkAssemblyDataAttribute() { shortCategory = string.Empty; }

        public WrkAssemblyDataAttribute(string shortCategory) { this.shortCategory = shortCategory; }
    }

    /// <summary>Present on a class whose base class's members the workflow reflector also lists (presence only).</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class WrkReflectBaseClass : Attribute
    {
    }
}

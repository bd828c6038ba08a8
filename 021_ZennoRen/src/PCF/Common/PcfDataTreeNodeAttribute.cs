/*
 * Marks a single property with an optional tree-node name, empty by default, and a settable flag
 * that excludes the property from the data tree.
 */
using System;


namespace ZennoRen.PCF.Common {
  [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
  sealed class PcfDataTreeNodeAttribute : Attribute {
    private bool m_IgnoreAsDataTreeMember = false;

    /// <summary>
    /// Chains to the named constructor with an empty name, so TreeNodeName is never null.
    /// </summary>
    public PcfDataTreeNodeAttribute()
      : this("") {
    }

    private string m_TreeNodeName = "";
    public PcfDataTreeNodeAttribute(string treeNodeName) {
      this.m_TreeNodeName = treeNodeName;
    }

    public string TreeNodeName { get { return m_TreeNodeName; } }

    public bool IgnoreAsDataTreeMember { get { return m_IgnoreAsDataTreeMember; } set { m_IgnoreAsDataTreeMember = value; } }
  }
}

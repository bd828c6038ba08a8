/*
 * Represents one node of a tree, with display text, links to a source object and its own child
 * nodes and data items. Each node gets a fresh GUID key at construction and can point at its
 * source object through ObjectKey, ObjectCategory and ObjectIdentity. The two recursive queries
 * walk the node and its descendants depth-first and return at the first match. The static
 * GetTreeNodeName lets callers derive a node caption from a property attribute, with a fallback
 * name.
 */
using System;
using System.Reflection;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    
    internal class PcfDataTreeNode: ICollectionBaseTKey<String>
    {
        #region Private member variables

        IPcfTreeObject m_TreeRootObject;

        /// <summary>
        /// Both keys start empty. Key is replaced by a GUID in the constructor, while ObjectKey
        /// stays empty unless a caller links the node to an object.
        /// </summary>
        string m_Key = "";
        string m_ObjectKey = "";

        PcfObjectCategory m_ObjectCategory;
        string m_Text = "";
        

        PcfObjectIdentity m_ObjectIdentity;

        /// <summary>
        /// Both child collections are created here and exposed without setters, so the recursive
        /// walks below can iterate them without null checks.
        /// </summary>
        PcfDataTreeNodeCollection m_DataTreeNodes = new PcfDataTreeNodeCollection();
        PcfDataItemCollection m_DataItems = new PcfDataItemCollection();

        #endregion Private member variables



        /// <summary>
        /// Initializes a new instance of the <see cref="PcfDataTreeNode"/> class.
        /// </summary>
        /// <param name="treeNodeName"></param>
        public PcfDataTreeNode(string treeNodeName)
        {
            // A new GUID per instance gives each node a distinct key, even when several nodes
            // share the same Text.
            Key = Guid.NewGuid().ToString();
            Text = treeNodeName;
        }





        #region Public properties

        public string Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }

        /// <summary>
        /// tree root objects are of type PcfPumpPerformanceCalculation, PcfPumpCharacteristic, PcfPumpCurveSet, ... (or null)
        /// </summary>
        public IPcfTreeObject TreeRootObject
        {
            get { return m_TreeRootObject; }
            set { m_TreeRootObject = value; }
        }

        public string ObjectKey
        {
            get { return m_ObjectKey; }
            set { m_ObjectKey = value; }
        }

        public PcfObjectCategory ObjectCategory
        {
            get { return m_ObjectCategory; }
            set { m_ObjectCategory = value; }
        }


        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }


        public PcfObjectIdentity ObjectIdentity
        {
            get { return m_ObjectIdentity; }
            set { m_ObjectIdentity = value; }
        }


        public PcfDataTreeNodeCollection DataTreeNodes
        {
            get { return m_DataTreeNodes; }
        }


        public PcfDataItemCollection DataItems
        {
            get { return m_DataItems; }
        }


        /// <summary>
        /// True when this node or any descendant has one of the given categories. An empty filter
        /// yields false, because IndexOf then returns -1 for every node.
        /// </summary>
        public bool HasObjectCategoryNode(params PcfObjectCategory[] objectCategoryFilter)
        {
            return pHasObjectCategoryNode(this, objectCategoryFilter);
        }

        private bool pHasObjectCategoryNode(PcfDataTreeNode dataTreeNode, params PcfObjectCategory[] objectCategoryFilter)
        {
            // The current node is checked first, then the children in order. For example, with
            // filter {TextBox}, a root of another category whose second child is a TextBox returns
            // true without visiting later children.
            if (Array.IndexOf(objectCategoryFilter, dataTreeNode.ObjectCategory) >= 0) { return true; }

            // test child nodes
            foreach (PcfDataTreeNode ctr in dataTreeNode.DataTreeNodes)
            {
                if (pHasObjectCategoryNode(ctr, objectCategoryFilter)) { return true; }
            }

            return false;
        }


        /// <summary>
        /// Counts this node's own DataItems as well as those of all descendants, because the
        /// recursion starts at this node. A leaf with one item reports true.
        /// </summary>
        public bool HasAnyChildDataItems
        {
            get
            {
                return pHasAnyChildDataItems(this);
            }
        }

        private bool pHasAnyChildDataItems(PcfDataTreeNode dataTreeNode)
        {
            if (dataTreeNode.DataItems.Count > 0) { return true; }

            // test child nodes
            foreach (PcfDataTreeNode ctr in dataTreeNode.DataTreeNodes)
            {
                if (pHasAnyChildDataItems(ctr)) { return true; }
            }

            return false;
        }


        #endregion Public properties




        #region Private object methods


        /// <summary>
        /// Uses the TreeNodeName of the first PcfDataTreeNodeAttribute returned for the property,
        /// searching only attributes declared on it because inherit is false. It falls back to
        /// defaultTreeNodeName when there is no attribute or the attribute's name is empty.
        /// </summary>
        public static string GetTreeNodeName(PropertyInfo pi, string defaultTreeNodeName)
        {
            string treeNodeName = "";

            object[] attributes = pi.GetCustomAttributes(typeof(PcfDataTreeNodeAttribute), false);
            if (attributes.Length > 0)
            {
                treeNodeName = ((PcfDataTreeNodeAttribute)attributes[0]).TreeNodeName;
            }

            if (treeNodeName.Length == 0)
            {
                treeNodeName = defaultTreeNodeName;
            }

            return treeNodeName;
        }

        #endregion Private object methods

    }
}

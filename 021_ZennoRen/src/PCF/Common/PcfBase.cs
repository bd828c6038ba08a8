using System;
using System.Reflection;

using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common
{
    internal abstract class PcfBase : ICollectionBaseTKey<string>, IPcfTreeObject
    {
        private object m_Tag;
        private string m_Key = "";
        private int m_ZOrder = 0;
        private int m_TreeLevel = 0;
        private IObjectEditor m_ObjectEditor = null;

        public PcfBase()
        {
            // Each object starts with a unique key so FindTreeObject can locate it; assigning Key
            // later can break that uniqueness.
            Key = Guid.NewGuid().ToString();
        }

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }
        public int ZOrder
        {
            get { return m_ZOrder; }
            set { m_ZOrder = value; }
        }
        public string Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }
        public virtual string ObjectName
        {
            get { return GetType().Name; }
        }
        public int TreeLevel //TreeView postion of objects
        {
            get { return m_TreeLevel; }
            set { m_TreeLevel = value; }
        }

        public IObjectEditor ObjectEditor
        {
            get { return m_ObjectEditor; }
            set { m_ObjectEditor = value; }
        }


        /// <summary>
        /// Finds the first object having the specified objectKey in the 
        /// the object tree [depth first search].
        /// </summary>
        public virtual ITreeObject FindTreeObject(string objectKey)
        {
            if (String.Compare(this.Key, objectKey) == 0) //Found
            {
                return this;
            }
            else
            {
                ITreeObject tn = null;
                ITreeObject tn1 = null;
                //Iterate recursively all child objects, and return first found object
                PropertyInfo[] pis = GetType().GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
                foreach (PropertyInfo pi in pis)
                {
                    if (Attribute.IsDefined(pi, typeof(PcfDataTreeNodeAttribute))) //This member is determined to become a DataTreeNode
                    {
                        if (!typeof(IPcfTreeObject).IsAssignableFrom(pi.PropertyType))
                        {
                            // Thrown at search time, so a misplaced [PcfDataTreeNode] fails on the
                            // first lookup that reaches it.
                            throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Property {0} has attribute [PcfDataTreeNode] but the referenced type {1} does not implemet interface IPcfTreeObject. You need to check your implementation for violations of existing design concepts.", pi.Name, pi.PropertyType.Name));
                        }
                        tn = pi.GetValue(this, null) as IPcfTreeObject;
                        if (tn != null)
                        {
                            tn1 = tn.FindTreeObject(objectKey);
                            // Depth first: the first match in property order wins, and later
                            // siblings are not searched.
                            if (tn1 != null) //Found, return immediately to avoid searching further
                            {
                                return tn1;
                            }
                        }
                    }
                }
                return null; //Not found
            }
        }


        public virtual PcfObjectCategory ObjectCategory
        {
            get { return PcfObjectCategory.None; }
        }
        public virtual PcfObjectIdentity GetObjectIdentity()
        {
            return new PcfObjectIdentity(PcfObjectCategory.None);
        }

        /// <summary>
        /// Uses reflection to create the PcfDataTree from a PcfObject, while respecting the design attributes
        /// to determine which class members are identified as sub object and which class members are seen
        /// as data items.
        /// </summary>
        /// <param name="treeNodeName"></param> text of the lable node in the tree view
        /// <param name="includeDataItems"></param> set false when all data items must be skipped (do not appear in the data tree structure)
        public virtual PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems)
        {
            PcfDataTreeNode pcfDataTree = new PcfDataTreeNode(treeNodeName);
            pcfDataTree.ObjectKey = this.Key;
            pcfDataTree.ObjectCategory = ObjectCategory;
            pcfDataTree.ObjectIdentity = GetObjectIdentity();

            PropertyInfo[] pis = GetType().GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo pi in pis)
            {
                // A property carrying both attributes is added both as a data item and as a child
                // node.
                if (includeDataItems && (Attribute.IsDefined(pi, typeof(PcfDataItemAttribute)))) //This member is determined to be a DataItem
                {
                    object[] attr = pi.GetCustomAttributes(typeof(PcfDataItemAttribute), false);
                    // Only the first PcfDataItemAttribute is used; the attribute is not looked up
                    // on inherited members.
                    PcfDataItem dataItem = new PcfDataItem(ReflectionLib.GetMemberValue(this, pi), pi.Name, (PcfDataItemAttribute)attr[0]);
                    dataItem.ObjectIdentity = pcfDataTree.ObjectIdentity;
                    pcfDataTree.DataItems.Add(dataItem);
                }
                if (Attribute.IsDefined(pi, typeof(PcfDataTreeNodeAttribute))) //This member is determined to become a DataTreeNode
                {
                    ProcessChildDataTreeNode(pi, pcfDataTree, includeDataItems);
                }
            }

            return pcfDataTree;
        }

        // returns the created child node
        protected PcfDataTreeNode ProcessChildDataTreeNode(PropertyInfo pi, 
            PcfDataTreeNode dataTreeNode, bool includeDataItems)
        {
            //The ref object must exist and implement interface IPcfTreeObject, to be able to call GetDataTree()
            if (!typeof(IPcfTreeObject).IsAssignableFrom(pi.PropertyType))
            {
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Property {0} has attribute [PcfDataTreeNode] but the referenced type {1} does not implemet interface IPcfTreeObject. You need to check your implementation for violations of existing design concepts.", pi.Name, pi.PropertyType.Name));
            }
            object[] attr = pi.GetCustomAttributes(typeof(PcfDataTreeNodeAttribute), false);
            // Ignored members return null without adding a node, so callers must handle a null
            // child.
            if (((PcfDataTreeNodeAttribute)attr[0]).IgnoreAsDataTreeMember) //May be set when only majore subnodes are added to data tree, excluding some irrelevant child nodes).
            {
                return null;
            }

            IPcfTreeObject childTreeObject = pi.GetValue(this, null) as IPcfTreeObject;
            // A null property value yields no child node instead of an empty one.
            if (childTreeObject != null)
            {
                PcfDataTreeNode pcfDataTreeChild =
                    childTreeObject.CreateDataTreeNode(PcfDataTreeNode.GetTreeNodeName(pi, childTreeObject.ObjectName), includeDataItems);
                dataTreeNode.DataTreeNodes.Add(pcfDataTreeChild);
                return pcfDataTreeChild;
            }
            return null;
        }
    }
}

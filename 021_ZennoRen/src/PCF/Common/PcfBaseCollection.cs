/*
 * Keyed collection of PcfBase items that also serves as a node in the object tree, so the tree can
 * descend from the collection into its items. CreateDataTreeNode builds a node for the collection
 * itself and then asks each item, in index order, for its own node, so the data tree keeps the
 * collection's order. FindTreeObject searches depth-first: the collection's own Key is checked
 * before any item, and the first item subtree that reports a match wins. Subclasses change the
 * node's category, name and identity by overriding ObjectCategory, ObjectName and
 * GetObjectIdentity.
 */
namespace ZennoRen.PCF.Common
{
    using global::ZennoRen.NLib.Common;
    using System.Collections.Generic;

    internal abstract class PcfBaseCollection<TItem> : CollectionBaseT<string, TItem>, IPcfTreeObject, ITreeObject where TItem: PcfBase
    {
        private int m_TreeLevel;
        private IObjectEditor m_ObjectEditor;

        public PcfBaseCollection()
        {
        }

        public PcfBaseCollection(IEqualityComparer<string> comparer) : base(comparer)
        {
        }

        public virtual PcfDataTreeNode CreateDataTreeNode(string treeNodeName, bool includeDataItems)
        {
            PcfDataTreeNode node = new PcfDataTreeNode(treeNodeName) {
                ObjectKey = base.Key,
                ObjectCategory = this.ObjectCategory,
                ObjectIdentity = this.GetObjectIdentity()
            };
            for (int i = 0; i < this.Count; i++)
            {
                // Every item is a PcfBase and so an IPcfTreeObject; the null check below only
                // catches null items.
                IPcfTreeObject treeObject = this[i];
                if (treeObject == null)
                {
                    // A null item stops the whole build with a PcfPumpException that carries the
                    // item index and this collection's ObjectName.
                    string message = ReflectionLib.GetMethodFullName(1, "Collection item with index {0} of collection {1} (implementing IPcfTreeObject) does not also implement interface IPcfTreeObject." + "You need to check your implementation for violations of existing design concepts.", new object[] { i, this.ObjectName });
                    throw new PcfPumpException(message);
                }
                // Each child node is named after the item's own ObjectName, and includeDataItems
                // is handed down unchanged so the whole subtree uses one setting.
                PcfDataTreeNode item = treeObject.CreateDataTreeNode(treeObject.ObjectName, includeDataItems);
                node.DataTreeNodes.Add(item);
            }
            return node;
        }

        public ITreeObject FindTreeObject(string key)
        {
            // string.Compare is case-sensitive here, so a key that differs only in case does not
            // match the collection itself.
            if (string.Compare(base.Key, key) == 0)
            {
                return this;
            }
            foreach (TItem item in this)
            {
                if (item == null)
                {
                    continue;
                }
                ITreeObject found = ((ITreeObject) item).FindTreeObject(key);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public virtual PcfObjectIdentity GetObjectIdentity()
        {
            return new PcfObjectIdentity(PcfObjectCategory.None);
        }

        public IObjectEditor ObjectEditor
        {
            get
            {
                return this.m_ObjectEditor;
            }
            set
            {
                this.m_ObjectEditor = value;
            }
        }

        public virtual PcfObjectCategory ObjectCategory
        {
            get
            {
                return PcfObjectCategory.None;
            }
        }

        public virtual string ObjectName
        {
            get
            {
                // Gives the runtime type name, for example PcfRangeChartCollection, unless a
                // subclass overrides it as PcfOpRangeSetCollection does.
                return base.GetType().Name;
            }
        }

        public int TreeLevel
        {
            get
            {
                return this.m_TreeLevel;
            }
            set
            {
                this.m_TreeLevel = value;
            }
        }
    }
}

/*
 * Holds a tree of data nodes tied to a UnitConfig and answers lookups over it. Refresh installs a
 * new root and rebuilds the flat AllDataItems list from it; AllDataItems stays null until Refresh
 * runs. FindDataItem and the text-variable replacement read that flat list, while FindDataTreeNode
 * and MkDataTreeObjectString walk the tree directly. ReplaceTextVariables hands each "<...>" token
 * to ReplaceVarName, which returns either a fixed formatting string or the value string of the
 * best matching data item. A static helper builds a node of unit sign items from a UnitConfig.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using ZennoRen.NLib.Common;

#endregion


namespace ZennoRen.PCF.Common
{
    internal class PcfDataTree
    {
        #region Private variables

        UnitConfig              m_UnitConfig = null;
        /// <summary>
        /// Flattened snapshot of every item under the root, rebuilt only by Refresh, so nodes
        /// changed afterwards are not reflected until the next Refresh.
        /// </summary>
        PcfDataItemCollection   m_AllDataItems = null;
        PcfDataTreeNode         m_RootDataTreeNode = null;
        #endregion


        #region Constructors

        public PcfDataTree(UnitConfig unitConfig)
        {
            m_UnitConfig = unitConfig;
        }
        #endregion


        #region Construction
        #endregion


        #region Public methods and Properties

        public UnitConfig UnitConfig
        {
            get { return m_UnitConfig; }
        }
        public PcfDataItemCollection AllDataItems
        {
            get { return m_AllDataItems; }
        }
        public PcfDataTreeNode RootDataTreeNode
        {
            get { return m_RootDataTreeNode; }
        }

        public void Refresh(PcfDataTreeNode rootDataTreeNode)
        {
            // The root must be assigned first because GetAllDataItems reads RootDataTreeNode.
            m_RootDataTreeNode = rootDataTreeNode;
            m_AllDataItems = GetAllDataItems();
        }

        internal PcfDataItemCollection GetAllDataItems()
        {
            PcfDataItemCollection dataItems = new PcfDataItemCollection();
            pAddDataItems(dataItems, RootDataTreeNode);
            return dataItems;
        }
        /// <summary>
        /// Pre-order walk: a node's own items are added before its children's, so AllDataItems
        /// lists items in tree order.
        /// </summary>
        private void pAddDataItems(PcfDataItemCollection dataItems, PcfDataTreeNode dataTreeNode)
        {
            foreach (PcfDataItem item in dataTreeNode.DataItems)
                dataItems.Add(item);

            foreach (PcfDataTreeNode node in dataTreeNode.DataTreeNodes)
                pAddDataItems(dataItems, node);
        }

        public PcfDataTreeNode FindDataTreeNode(PcfObjectLink objectLink)
        {
            return pFindDataTreeNode(m_RootDataTreeNode, objectLink);
        }
        /// <summary>
        /// Depth-first pre-order search returning the first node whose ObjectIdentity IsEquivalent
        /// to the link; nodes without an identity are not matched themselves but their children are
        /// still searched; null when nothing matches.
        /// </summary>
        private PcfDataTreeNode pFindDataTreeNode(PcfDataTreeNode dataTreeNode, PcfObjectLink objectLink)
        {
            if (dataTreeNode.ObjectIdentity != null)
            {
                if (dataTreeNode.ObjectIdentity.IsEquivalent(objectLink) == true)
                    return dataTreeNode;
            }

            foreach (PcfDataTreeNode node in dataTreeNode.DataTreeNodes)
            {
                PcfDataTreeNode n = pFindDataTreeNode(node, objectLink);
                if (n != null)
                    return n;
            }
            return null;
        }

        /// <summary>
        /// Linear scan of AllDataItems returning the first item whose property name matches
        /// case-insensitively (the true argument) and whose identity IsEqual; a null identity
        /// argument returns null without scanning.
        /// </summary>
        public PcfDataItem FindDataItem(PcfObjectIdentity objectIdentity, string propertyName)
        {
            if (objectIdentity != null)
            {
                foreach (PcfDataItem dataItem in AllDataItems)
                {
                    if (dataItem.ObjectIdentity != null)
                    {
                        if ((string.Compare(dataItem.PopertyName, propertyName, true) == 0) &&
                            (dataItem.ObjectIdentity.IsEqual(objectIdentity) == true))
                        {
                            return dataItem;
                        }
                    }
                }
            }
            return null;
        }

        #region VariableTexts
        // Replacement of variable text ------------------------------
        public string ReplaceTextVariables(string textWithTextVariables, PcfObjectLink objectLink, int forcedCollectionIndex)
        {
            // The lazy ".*?" stops each token at the first '>', so "<A> x <B>" yields the two
            // matches "<A>" and "<B>" rather than one span; match values keep their brackets,
            // which the special-token comparisons rely on.
            Regex rx = new Regex(@"<.*?>");
            if (rx.IsMatch(textWithTextVariables) == true)
            {
                return rx.Replace(textWithTextVariables, match => ReplaceVarName(match.Value, null, objectLink, forcedCollectionIndex));
            }
            return textWithTextVariables;
        }
        /// <summary>
        /// With knownDataItem set only that item is considered and a name mismatch yields ""; with
        /// null the whole AllDataItems list is searched; "" is returned whenever nothing matches.
        /// </summary>
        public string ReplaceVarName(string varName, PcfDataItem knownDataItem, PcfObjectLink objectLink, int forcedCollectionIndex)
        {
            // special strings
            if (string.Compare(varName, "<NL>") == 0)
                return System.Environment.NewLine;
            if (string.Compare(varName, "<TB>") == 0)
                return "\t";
            if (string.Compare(varName, "<TB2>") == 0)
                return  new string('\t', 2);
            if (string.Compare(varName, "<TB3>") == 0)
                return  new string('\t', 3);

            // ordinary variable parsing
            string dataName = "";
            // Defaults passed by ref; ParseVarName may overwrite them from the token text.
            int    collectionIndex = -1;
            int    filterDataType = int.MinValue;

            PcfDataItem.ParseVarName(varName, ref dataName, ref collectionIndex, ref filterDataType);
            string varValue = "";

            if (knownDataItem != null)
            {
                if (string.Compare(knownDataItem.DataName, dataName, knownDataItem.IgnoreDataNameComparisonCase) == 0)
                {
                    varValue = knownDataItem.GetValueString(UnitConfig, filterDataType);
                }
            }
            else
            {
                // -1 means no forced index: a token parsed with index 1 and forced -1 uses 1,
                // while forced 3 overrides it to 3.
                int fixCollectionIndex = (forcedCollectionIndex == -1) ? collectionIndex : forcedCollectionIndex;

                // Ordering by SortCollectionIndex and taking the first gives the lowest sort index
                // when several items share the data name.
                List<PcfDataItem> relevantDataItems = (from PcfDataItem dataItem in AllDataItems
                                                       where pIsMatchingDataItem(dataItem, dataName, fixCollectionIndex, objectLink)
                                                       orderby dataItem.SortCollectionIndex
                                                       select dataItem).ToList();

                if (relevantDataItems.Count > 0)
                    varValue = relevantDataItems[0].GetValueString(UnitConfig, filterDataType);
            }

            return varValue;
        }
        /// <summary>
        /// Rules apply in order. Example with fixCollectionIndex 2: an item with index 2 matches
        /// without any link check, one with index 5 is rejected, and one with index -1 falls
        /// through to the link rules.
        /// </summary>
        private bool pIsMatchingDataItem(PcfDataItem dataItem, string dataName, int fixCollectionIndex, PcfObjectLink objectLink)
        {
            if (string.Compare(dataItem.DataName, dataName, dataItem.IgnoreDataNameComparisonCase) != 0)
                return false;

            if ((fixCollectionIndex != -1) && (dataItem.ObjectIdentityCollectionIndex != -1))
                return (dataItem.ObjectIdentityCollectionIndex == fixCollectionIndex);

            // Without a link, or with an item whose identity is not valid, the name match alone is
            // enough.
            if ((objectLink == null) || (dataItem.IsValidObjectIdentity == false))
                return true;

            if (objectLink.LinkType == PcfObjectLinkType.Ppc)
                return true;

            // Only here does the item's identity have to map onto the link.
            return dataItem.ObjectIdentity.CanBeMappedTo(objectLink);
        }

        #endregion


        public string MkDataTreeObjectString()
        {
            StringBuilder sb = new StringBuilder(2000);
            int treeLevel = 0;
            pAppendTreeNodeText(RootDataTreeNode, treeLevel, sb);
            return sb.ToString();
        }
        private void pAppendTreeNodeText(PcfDataTreeNode dataTreeNode, int treeLevel, StringBuilder sb)
        {
            // One tab per tree level, so the root line is not indented.
            string intendTabs = new string('\t', treeLevel);
            sb.AppendFormat("{0}{1}{2}", intendTabs, dataTreeNode.Text, System.Environment.NewLine);

            foreach (PcfDataTreeNode node in dataTreeNode.DataTreeNodes)
                pAppendTreeNodeText(node, treeLevel + 1, sb);
        }
        #endregion


        #region Static Methods

        /// <summary>
        /// Each unit setting adds two items keyed by its UnitGroupName key, one built from the
        /// UnitGroupName object and one from the key string. The node has no ObjectIdentity, so
        /// pFindDataTreeNode never returns it, yet its items still flatten into AllDataItems.
        /// </summary>
        public static PcfDataTreeNode CreateUnitConfigDataTreeNode(UnitConfig unitConfig)
        {
            PcfDataTreeNode dataTreeNode = new PcfDataTreeNode("Unit Sign Variables");
            dataTreeNode.ObjectKey = unitConfig.Key;
            dataTreeNode.ObjectCategory = PcfObjectCategory.None;
            dataTreeNode.ObjectIdentity = null;

            foreach (UnitSetting unitSetting in unitConfig.UnitSettings)
            {
                PcfDataItemAttribute atr = new PcfDataItemAttribute(PcfDataItemGroup.USign, unitSetting.UnitGroupName.Key, "Unit sign without brackets");
                PcfDataItem item = new PcfDataItem(unitSetting.UnitGroupName, unitSetting.UnitGroupName.Key, atr);
                dataTreeNode.DataItems.Add(item);

                atr = new PcfDataItemAttribute(PcfDataItemGroup.USignB, unitSetting.UnitGroupName.Key, "Unit sign with brackets");
                item = new PcfDataItem(unitSetting.UnitGroupName.Key, unitSetting.UnitGroupName.Key, atr);
                dataTreeNode.DataItems.Add(item);
            }
            return dataTreeNode;
        }

        #endregion
    }
}

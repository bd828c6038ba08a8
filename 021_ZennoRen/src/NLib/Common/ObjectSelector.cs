/*
 * Tracks the selected objects, plus a separate list of found objects that a selection step works
 * from, and raises SelectionChanged when the caller asks for it. Callers fill FoundObjects, for
 * example through AddListItemsToFoundObjects, and then call ManageObjectSelection. That call adds
 * or removes those objects according to the mode and raises the event once at the end.
 * ClearSelection also resets the sizing handle number and polygon, which IsSizingHandleSelected
 * only reports when exactly one object is selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZennoRen.NLib.Common
{
    internal class ObjectSelector
    {
        #region Events

        public event EventHandler SelectionChanged;

        #endregion

        #region Properties

        private SelectedObjectCollection m_FoundObjects = new SelectedObjectCollection();

        public SelectedObjectCollection FoundObjects
        {
            get { return m_FoundObjects; }
        }

        private SelectedObjectCollection m_SelectedObjects = new SelectedObjectCollection();

        public SelectedObjectCollection SelectedObjects
        {
            get { return m_SelectedObjects; }
        }

        private int m_SizingHandleNumber;

        public int SizingHandleNumber
        {
            get { return m_SizingHandleNumber; }
            set { m_SizingHandleNumber = value; }
        }

        private XYPolygon m_SizingPolygonWorld;

        public XYPolygon SizingPolygonWorld
        {
            get { return m_SizingPolygonWorld; }
            set { m_SizingPolygonWorld = value; }
        }

        private Color m_SelectColor = Color.Red;

        public Color SelectColor
        {
            get { return m_SelectColor; }
            set { m_SelectColor = value; }
        }

        #endregion Properties

        /// <summary>
        /// The clone gets new collections that refer to the same objects, and a polygon built from
        /// the current one. Selected objects are added with the event suppressed, and no
        /// SelectionChanged subscribers carry over to the clone.
        /// </summary>
        public ObjectSelector CloneObjectGraph()
        {
            ObjectSelector clone = new ObjectSelector();

            foreach (var obj in this.FoundObjects)
                clone.FoundObjects.Add(obj);

            foreach (var obj in this.SelectedObjects)
                clone.Add(obj, false);

            clone.SizingHandleNumber = this.SizingHandleNumber;

            clone.SizingPolygonWorld = this.SizingPolygonWorld != null ? new XYPolygon(this.SizingPolygonWorld) : null;

            clone.SelectColor = this.SelectColor;

            return clone;
        }

        #region Methods

        /// <summary>
        /// Filters by runtime type, so GetSelectedObjects&lt;ITreeObject&gt;() returns only the
        /// selected objects that implement ITreeObject, in enumeration order.
        /// </summary>
        public List<T> GetSelectedObjects<T>()
        {
            var list = new List<T>();
            foreach (var o in m_SelectedObjects)
            {
                if (o is T)
                    list.Add((T)o);
            }
            return list;
        }

        public bool IsSelection
        {
            get { return m_SelectedObjects.Count > 0; }
        }

        public bool IsSingleSelection
        {
            get { return m_SelectedObjects.Count == 1; }
        }

        public bool IsMultipleSelection
        {
            get { return m_SelectedObjects.Count > 1; }
        }

        /// <summary>
        /// Returns the element at index 0, or null when nothing is selected.
        /// </summary>
        public object FirstSelectedObject
        {
            get
            {
                if (m_SelectedObjects.Count > 0)
                    return m_SelectedObjects[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// A handle number of 0 means no handle; ClearSelection sets it back to 0.
        /// </summary>
        public bool IsSizingHandleSelected
        {
            get { return m_SelectedObjects.Count == 1 && m_SizingHandleNumber > 0; }
        }

        /// <summary>
        /// Pass false when making several changes in a row, as ManageObjectSelection does, and
        /// raise the event once afterwards.
        /// </summary>
        public void Add(ICollectionBaseTKey<string> objectToAdd, bool raiseSelectionChangedEvent)
        {
            m_SelectedObjects.Add(objectToAdd);

            if (raiseSelectionChangedEvent && SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        public void Remove(ICollectionBaseTKey<string> objectToRemove, bool raiseSelectionChangedEvent)
        {
            m_SelectedObjects.Remove(objectToRemove);

            if (raiseSelectionChangedEvent && SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        public bool ClearSelection(bool raiseSelectionChangedEvent)
        {
            // Clear() always called since a sizing handle can be active anyway
            m_SizingHandleNumber = 0;
            m_SizingPolygonWorld = null;

            // Clear selection if any selections exist
            if (m_SelectedObjects.Count > 0)
            {
                m_SelectedObjects.Clear();

                if (raiseSelectionChangedEvent && SelectionChanged != null)
                    SelectionChanged(this, EventArgs.Empty);

                return true;
            }
            // Returns true only when selected objects were actually removed; the event fires only
            // in that case.
            return false;
        }

        /// <summary>
        /// Every item must implement ICollectionBaseTKey&lt;string&gt;. Otherwise the cast throws
        /// InvalidCastException after the earlier items were already added. FoundObjects is not
        /// cleared here, so repeated calls accumulate items.
        /// </summary>
        public void AddListItemsToFoundObjects<TItem>(IList<TItem> listItems)
        {
            foreach (TItem listItem in listItems)
            {
                ICollectionBaseTKey<string> item = (ICollectionBaseTKey<string>)listItem;
                this.FoundObjects.Add(item);
            }
        }

        /// <summary>
        /// alreadySelected is taken before any change for each found object. ToggleCancelOther
        /// clears and adds each unselected one: with found [A, B] and nothing selected, A is added,
        /// then B clears A and is added, leaving only B. Already-selected objects are left alone.
        /// ToggleKeepOther removes selected found objects and adds the others; any other mode only
        /// adds.
        /// </summary>
        public void ManageObjectSelection(ObjectSelectionMode selectionMode)
        {
            bool selectionChanged = false;

            foreach (var o in this.FoundObjects)
            {
                bool alreadySelected = this.m_SelectedObjects.Contains(o);

                if (selectionMode == ObjectSelectionMode.ToggleCancelOther)
                {
                    if (!alreadySelected)
                    {
                        // Also resets the sizing handle number and polygon.
                        this.ClearSelection(false);
                        selectionChanged = true;
                    }
                }
                else if (selectionMode == ObjectSelectionMode.ToggleKeepOther)
                {
                    if (alreadySelected)
                    {
                        this.Remove(o, false);
                        selectionChanged = true;
                    }
                }

                if (!alreadySelected)
                {
                    this.Add(o, false);
                    selectionChanged = true;
                }
            }

            // Raised at most once, however many objects changed.
            if (selectionChanged && SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Objects that are not ITreeObject get the "ObjectName=?" placeholder, so the list always
        /// has one name per selected object.
        /// </summary>
        public List<string> SelectedObjectNames
        {
            get
            {
                List<string> selObjNames = new List<string>();
                foreach (var o in this.m_SelectedObjects)
                {
                    if (o is ITreeObject)
                    {
                        selObjNames.Add((o as ITreeObject).ObjectName);
                    }
                    else
                    {
                        selObjNames.Add("ObjectName=?");
                    }
                }
                return selObjNames;
            }
        }

        /// <summary>
        /// For example a tree object "Pump1" plus one other object give "Pump1;ObjectName=?"; with
        /// no selection the result is "".
        /// </summary>
        public string SelectedObjectNamesString
        {
            get
            {
                if (this.IsSelection)
                    return string.Join(";", this.SelectedObjectNames.ToArray());

                return "";
            }
        }

        #endregion Methods

    } // class ObjectSelector

} // namespace ZennoRen.NLib.Common

/*
 * Keeps items in insertion order while also finding them by the key each item exposes, on top of
 * KeyedCollection. It adds ordering helpers (swap, move to start or end, sort), bulk loading and
 * removal, and a dirty check over items that derive from ObjectBase. Contains and Remove go
 * through the key, while IndexOf, the moves and the sorts work on the ordered list underneath.
 * Changes made through the base InsertItem and RemoveItem keep the two views in step. The
 * collection also has its own string Key, so it can itself be held in a keyed collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections;
namespace ZennoRen.NLib.Common
{
	internal abstract class CollectionBaseT<TKey,TItem> : KeyedCollection< TKey,TItem >
		, ICollectionBaseTKey<string>
		where TItem : ICollectionBaseTKey< TKey >
	{
        #region Fields
        string m_Key = "";
        CollectionBaseT<TKey, TItem> m_ChildCollection;
        #endregion Fields
        #region Constructors
        /// <summary>
        /// Threshold 0 makes the base build its key dictionary on the first add, so key lookups
        /// never fall back to a linear scan, and a null comparer means the default comparer for
        /// TKey.
        /// </summary>
        public CollectionBaseT()
            : base(null, 0)
        {
            this.Key = Guid.NewGuid().ToString();
        }
        public CollectionBaseT(IEqualityComparer<TKey> comparer)
            : base(comparer, 0)
        {
            this.Key = Guid.NewGuid().ToString();
        }
        #endregion Constructors
        #region Properties
        public string Key
        {
            get
            {
                return m_Key;
            }
            set
            {
                m_Key = value;
            }
        }
        #endregion Properties
        #region Methods
        protected override TKey GetKeyForItem(TItem item)
        {
            return item.Key;
        }
        /// <summary>
        /// Matches by key, not by instance, so another item with the same key also counts.
        /// </summary>
        public bool Contains( TItem item )
        {
            return base.Contains(item.Key);
        }
        public bool Contains(TKey key)
        {
            return base.Contains(key);
        }
        public void Insert(int index, TItem item)
        {
            base.InsertItem(index, item);
        }
        /// <summary>
        /// Removes whichever item holds item's key, which may be a different instance, and returns
        /// false when the key is absent.
        /// </summary>
        public bool Remove(TItem item)
        {
            return base.Remove(item.Key);
        }
 
        public void RemoveAt(int index)
        {
            base.RemoveItem(index);
        }
        
        public void RemoveItemRange(int startIndex)
		{
			// Walks from the end so that removing an item does not shift the indices still to be
			// visited: with 5 items and startIndex 3 it removes index 4 and then 3, and a
			// startIndex at or beyond Count removes nothing.
			for(int index=this.Count-1; index >= startIndex; index--)
			{
				this.RemoveItem(index);
			}
		}
		public void SwapItems(TItem fromItem, TItem toItem)
		{
			int fromIndex = this.IndexOf(fromItem);
			int toIndex = this.IndexOf(toItem);
			if (fromIndex == toIndex || fromIndex < 0 || toIndex < 0)
				return;
			// With [A,B,C,D], fromItem A and toItem C, removing index 0 and inserting A at 2 gives
			// [B,C,A,D]; the else branch then removes C, now at index 1, and inserts it at 0,
			// giving [C,B,A,D].
			base.RemoveItem(fromIndex);
			base.InsertItem(toIndex, fromItem);
			if (fromIndex > toIndex)
			{
				// Inserting fromItem at toIndex pushed toItem one place to the right, so it is
				// removed from toIndex+1 and placed where fromItem was.
				base.RemoveItem(toIndex+1);
				base.InsertItem(fromIndex, toItem);
			}
			else
			{
				base.RemoveItem(toIndex-1);
				base.InsertItem(fromIndex,toItem);
			}
		}
		public void Clear()
		{
			base.ClearItems();
		}
 		public CollectionBaseT<TKey,TItem> ChildCollection
		{
			get
			{
				return m_ChildCollection;
			}
			set
			{
				m_ChildCollection = value;
			}
		}
		public void AddRange(CollectionBaseT<TKey, TItem> collection)
		{
			if (collection == null)
			{
				return;
			}
			foreach (TItem item in collection)
			{
				this.Add(item);
			}
		}
		public void InitByList(List<TItem> list)
		{
			if (list == null)
			{
				return;
			}
			base.ClearItems();
			foreach ( TItem item in list )
			{
				this.Add( item );
			}
		}
		public void MoveToStart(TItem item)
		{
			if (!this.Contains(item.Key) || this.IndexOf(item) == 0)
				return;
			this.Remove(item.Key);
			base.InsertItem(0, item);
		}
		public void MoveToEnd(TItem item)
		{
			if (!this.Contains(item.Key) || this.IndexOf(item) >= this.Count - 1)
				return;
			this.Remove(item.Key);
			this.Add(item);
		}
        public TKey[] Keys
        {
            get
            {
                TKey [] result = new TKey[this.Count];
				for (int i=0; i < result.Length; i++)
				{
					result[i] = this[i].Key;
				}
                return result;
            }
        }
		public bool DeleteItems(SelectedObjectCollection itemsToDelete)
		{
			bool itemDeleted = false;
			foreach(object obj in itemsToDelete)
			{
				if (obj is TItem && this.Remove((TItem)obj))
					itemDeleted = true;
			}
			return itemDeleted;
		}
  		public TItem Find_ByCollectionIndex(int index)
        {
            if (this.Count > 0 && index >= 0 && index < this.Count)
            {
                return this[index];
            }
            return default(TItem);
       }
		public void ClearDirty()
		{
			foreach(TItem item in this)
			{
				if (item is ObjectBase)
				{
					(item as ObjectBase).ClearDirty();
				}
			}
		}
		public bool IsDirty
		{
			get
			{
				foreach(TItem item in this)
				{
					if ((item is ObjectBase) && (item as ObjectBase).IsDirty)
					{
						return true;
					}
				}
				return false;
			}
		}
        public bool ContainsIndex(int index)
        {
            return index >= 0 && index < this.Count;
        }
        public List<TItem> List
        {
            get
            {
                // This works because Collection's default constructor wraps a List<T>, and that
                // list is the live storage, so adding or removing through it bypasses the key
                // dictionary.
                return this.Items as List<TItem>;
            }
        }
		public List<TItem> ToListCopy()
		{
			List<TItem> result = new List<TItem>();
			foreach(TItem item in this)
			{
				result.Add(item);
			}
			return result;
		}
        protected TItem[] ToArray()
        {
            List<TItem> list = this.Items as List<TItem>;
            return list.ToArray();
        }
        protected void Sort(string propertyName, bool ascending)
        {
            List<TItem> list = this.Items as List<TItem>;
            if (list != null)
            {
                // Sorting only reorders the list and leaves keys unchanged, so the key dictionary
                // stays valid; an empty name sorts by Key.
                if ( string.IsNullOrEmpty( propertyName ) )
					propertyName = "Key";
                ObjectComparerT<TItem> comparer = new ObjectComparerT<TItem>(propertyName, ascending);
                list.Sort( comparer);
            }
        }
        protected void Sort(IComparer<TItem> sortComparer)
        {
            List<TItem> list = this.Items as List<TItem>;
            if (list != null)
            {
                list.Sort(sortComparer);
            }
        }
        #endregion Methods
    }
}

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Class defines the base coordinate system.
	/// </summary>
	class CrdSystemBase : GraphicsBase, ITreeObject
	{
		#region Variable declarations

		private IObjectEditor m_ObjectEditor = null;
		private int m_TreeLevel = 0;

		#endregion Variable declarations

		#region Construction and finalization

		/// <summary>
		/// Construktor
		/// </summary>
		public CrdSystemBase()
		{

		}

		#endregion Construction and finalization

		#region ITreeObject

		/// <summary>
		/// Property returns the name to be shown for the object.
		/// </summary>
		public virtual string ObjectName
		{
			get { return this.GetType().Name; }
		}

		/// <summary>
		/// Property returns the editor for this tree object or null.
		/// </summary>
		public IObjectEditor ObjectEditor
		{
			get { return m_ObjectEditor; }
			set { m_ObjectEditor = value; }
		}

		/// <summary>
		/// Tree level can be can be used if the object is part of a nested tree.
		/// </summary>
		public int TreeLevel
		{
			get { return m_TreeLevel; }
			set { m_TreeLevel = value; }
		}

		/// <summary>
		/// Find tree object function.
		/// </summary>
		public ITreeObject FindTreeObject(string key)
		{
			// Match is exact and case-sensitive; an item whose key matches is returned before any
			// child is searched.
			if (string.Compare(Key, key) == 0)
				return this;

			ITreeObject ret = null;

			// Children are searched depth first in a fixed order, common x axis, then each area,
			// so the first match in that order wins when keys repeat.
			if (this is CrdSystem)
			{
				CrdSystem parent = this as CrdSystem;
				if (parent.CommonXAx != null)
				{
					ret = parent.CommonXAx.FindTreeObject(key);
					if (ret != null)
						return ret;
				}
				foreach (CrdArea crdArea in parent.CrdAreas)
				{
					ret = crdArea.FindTreeObject(key);
					if (ret != null)
						return ret;
				}
			}
			else if(this is CrdArea)
			{
				CrdArea parent = this as CrdArea;
				// XAx and YAx are dereferenced without a null check, so an area must always hold
				// both axes.
				ret = parent.XAx.FindTreeObject(key);
				if (ret != null)
					return ret;
				ret = parent.YAx.FindTreeObject(key);
				if (ret != null)
					return ret;
			}
			// This is a separate if, not an else branch, so an axis reaches this search of its
			// secondary axes.
			if (this is CrdAx)
			{
				CrdAx parent = this as CrdAx;
				foreach (CrdAx crdAx in parent.SecondaryAxes)
				{
					ret = crdAx.FindTreeObject(key);
					if (ret != null)
						return ret;
				}
			}

			// Null means no match in this object or anything beneath it.
			return null;
		}
		#endregion
	}
}

/*
 * Base for graphic objects: each one gets a fresh GUID string as its Key at construction, so it
 * can be held in a collection keyed by string. It also carries a free-form Tag and a ZOrder that
 * starts at 0, and it inherits dirty and new tracking from ObjectBase.
 */
using System;

namespace ZennoRen.NLib.Common
{
	internal abstract class GraphicsBase : ObjectBase, ICollectionBaseTKey<string>
	{
        #region Fields
		string m_Key = "";
		object m_Tag = null;
        int m_ZOrder = 0;
        #endregion Fields
        #region Constructors
		public GraphicsBase()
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
		public object Tag 
		{
			get
			{
				return m_Tag;
			}
			set
			{
				m_Tag = value;
			}
		}
        public int ZOrder
        {
            get
            {
                return m_ZOrder;
            }
            set
            {
                m_ZOrder = value;
            }
        }
       #endregion Properties
	}
}

/*
 * Tracks two flags for an object, dirty and new, both false at construction: MarkDirty and MarkNew
 * set them, ClearDirty resets only dirty, and ClearNew resets both.
 */
namespace ZennoRen.NLib.Common
{
	internal abstract class ObjectBase
	{
        #region Fields
		bool m_IsDirty = false;
		bool m_IsNew = false;
		#endregion Fields
 
		#region Constructors
		public ObjectBase()
		{
		}
		#endregion Constructors
		#region Properties

		public bool IsDirty
		{
			get
			{
				return m_IsDirty;
			}
		}
		#endregion Properties
		#region Methods
		
		public void MarkDirty()
		{
			m_IsDirty = true;
		}
		public void ClearDirty()
		{
			m_IsDirty = false;
		}
		public bool IsNew
		{
			get
			{
				return m_IsNew;
			}
		}
		public void MarkNew()
		{
			m_IsNew = true;
		}
		public void ClearNew()
		{
			m_IsNew = false;
            m_IsDirty = false;
		}
		#endregion Methods
	}
}

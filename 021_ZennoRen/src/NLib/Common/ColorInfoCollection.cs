/*
 * A string-keyed collection of ColorInfo items that also carries a display title and a drop-down
 * width, which starts at 160, for whatever presents the colors.
 */
namespace ZennoRen.NLib.Common
{
	internal class ColorInfoCollection : CollectionBaseT<string, ColorInfo>
	{
        #region Fields
        string m_DisplayTitle = "";
         int m_DropDownWidth = 160;
        #endregion Fields
 
        #region Constructors
        public ColorInfoCollection()
		{
        }
        #endregion Constructors
 
        #region Properties
        public string DisplayTitle
        {
            get
            {
                return m_DisplayTitle;
            }
            set
            {
                m_DisplayTitle = value;
            }
        }
        public int DropDownWidth
        {
            get
            {
                return m_DropDownWidth;
            }
            set
            {
                m_DropDownWidth = value;
            }
        }
        #endregion Properties
	}
}

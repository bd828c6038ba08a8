using ZennoRen.NLib.Common;
namespace ZennoRen.PCF.Common
{
	//==========================================================================================================
	internal class PcfDataTreeNodeCollection :
		CollectionBaseT<string, PcfDataTreeNode>
	{
		//-------------------------------------------------------------------------------------------------
		public PcfDataTreeNodeCollection()
		{
		}
	}
}
